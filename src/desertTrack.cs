/*
 * Leapfrogs two track segments along z so the road keeps going. When the player passes a
 * finish-line marker placed 50 units before the current end, or touches a level trigger, the end
 * advances by one segment length and the segment behind is moved there. The segment moved
 * alternates each time. A two-second Invoke of setting re-arms both paths.
 */
using UnityEngine;

public class desertTrack : MonoBehaviour {
	public Transform player;
	public GameObject TimeFinishLine;
	private bool tunnel;
	public float endPoint =159.1f;
	public float other = 159.1f;
	private float distance;
	public GameObject[] Track = new GameObject[2];
	private bool instantiateOnce;
	private bool instantiate;
	private bool triggered;
	private Vector3 position = new Vector3(4.53f,0f,0f);
	// Use this for initialization
	void Awake () {
	
		if(PlayerPrefs.GetString("Mode").Equals("Levels"))
			PlayerPrefs.SetInt("tracks",0);
		// Awake overrides the inspector lengths, so with the marker 50 units back, the first
		// marker sits at z 140.64.
		endPoint = 190.64f;
		other = 190.64f;
	}
	
	void Start () {
	
		triggered =false;
		instantiate=true;
		tunnel =true;
		TimeFinishLine.transform.position = new Vector3 (2.08f,2.17f,endPoint-50);

	}
	
	// Update is called once per frame
	void  Update () {
	distance = TimeFinishLine.transform.position.z-player.position.z;
		// Example: once the player's z passes 141.64, endPoint becomes 381.28, segment 0 moves
		// there, tunnel flips, and the marker moves to 331.28.
		if(distance<=-1 && triggered==false)
		{
	triggered =true;
	
	endPoint = endPoint+other;
	if(tunnel==true)
	{
	
	Track[0].transform.position = new Vector3 (position.x,position.y,endPoint);

	}
	else if(tunnel==false)
	{
	

		Track[1].transform.position = new Vector3 (position.x,position.y,endPoint);
	}
	tunnel =!tunnel;

	TimeFinishLine.transform.position = new Vector3 (2.08f,2.17f,endPoint-50);
	Invoke("setting",2);
	}
	}
void  OnTriggerEnter ( Collider col  ){
		if((col.name).Contains("levelTrigger"))
		{
			// Setting triggered here also holds off the Update path until setting runs.
			triggered = true;
			
			if(instantiate==true)
			{
				endPoint = endPoint+other;
				if(tunnel==true)
				{
					
					Track[0].transform.position = new Vector3 (position.x,position.y,endPoint);
					
					tunnel =!tunnel;
				}
				else if( tunnel == false)
				{
					
					
					Track[1].transform.position = new Vector3 (position.x,position.y,endPoint);
					
					tunnel =!tunnel;
				}
				
				TimeFinishLine.transform.position = new Vector3 (2.08f,2.17f,endPoint-50);
				instantiate = false;
				Invoke("setting",2);
			}
		}
	}////collider End.
	void  gameOver (){}
	void  setting (){
		

		instantiate =true;
		triggered =false;
	}
	void  levelclear (){}
}
