/*
 * Moves the object right for 35 seconds and left for the next 35 at 4 units per second, turning it
 * 0.5 degrees around x every frame, then restarts the 70-second cycle.
 */
using UnityEngine;

public class moveCloud : MonoBehaviour {
	private bool moveRight = true;
	private bool moveLeft;
	
	// Use this for initialization
	void Start () {
		moveRight = true;
		moveLeft = false;
	}
	private float myTimer;
	// Update is called once per frame
	void Update () {
	myTimer += Time.deltaTime;
		if(myTimer>=35)
		{
			moveRight =false;
			moveLeft = true;
		}
		if(myTimer>=70)
		{
			myTimer =0;
			moveRight =true;
			moveLeft = false;
		}
		if(moveRight)
		{
		transform.Translate(Vector3.right * Time.deltaTime*4);
		transform.Rotate(0.5f,0,0);
		}
		else if( moveLeft)
		{
		transform.Translate(Vector3.left * Time.deltaTime*4);
		transform.Rotate(0.5f,0,0);
		}
	}
}
