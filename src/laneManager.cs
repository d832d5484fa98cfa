/*
 * Keeps one traffic set and destroys the other based on the saved "Way" value; in Levels mode
 * "Way" is first forced to one-way, so the two-way objects are destroyed.
 */
using UnityEngine;

public class laneManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	if(PlayerPrefs.GetString("Mode").Equals("Levels"))
			PlayerPrefs.SetString("Way","oneWay");

		if( PlayerPrefs.GetString("Way").Equals("oneWay")){
			for(int i=0;i<twoWayTraffic.Length;i++)
			{
			Destroy(twoWayTraffic[i]);
			}
		}else{
			for(int i=0;i<oneWayTraffic.Length;i++)
			{
				Destroy(oneWayTraffic[i]);
			}

		}
	}
	public GameObject[] oneWayTraffic;
	public GameObject[] twoWayTraffic;
}
