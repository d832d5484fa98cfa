/*
 * Reads the saved "selectedCar" string, activates the matching car and its brake lights, and keeps
 * that car as playerCar; every other car and brake-light object in the two parallel arrays is
 * destroyed.
 */
using UnityEngine;

public class carSwitchScript : MonoBehaviour {
	public GameObject[] cars;
	public GameObject[] brakeLights;
	public GameObject   playerCar;
	// Use this for initialization
	void  Awake (){
		if(  PlayerPrefs.GetString("selectedCar").Equals("orange")){
			cars[0].SetActive(true);
			playerCar = cars[0];
			// Clearing the chosen slot keeps the destroy loop below from removing the active car
			// and its lights.
			cars[0] = null;
			brakeLights[0].SetActive(true);
			brakeLights[0] = null;
		}else if(   PlayerPrefs.GetString("selectedCar").Equals("yellow")){
			cars[1].SetActive(true);
			playerCar = cars[1];
			cars[1] = null;
			brakeLights[1].SetActive(true);
			brakeLights[1] = null;
		}else if(   PlayerPrefs.GetString("selectedCar").Equals("blue")){
			cars[2].SetActive(true);
			playerCar = cars[2];
			cars[2] = null;
			brakeLights[2].SetActive(true);
			brakeLights[2] = null;
		}else if(  PlayerPrefs.GetString("selectedCar").Equals("white")){
			print ("inside white");
			cars[3].SetActive(true);
			playerCar = cars[3];
			cars[3] = null;
			brakeLights[3].SetActive(true);
			brakeLights[3] = null;
		}else if(  PlayerPrefs.GetString("selectedCar").Equals("red")){
			cars[4].SetActive(true);
			playerCar = cars[4];
			cars[4] = null;
			brakeLights[4].SetActive(true);
			brakeLights[4] = null;
		}
		// brakeLights is indexed with the cars length, so both arrays need the same length and
		// order; if no color matches, nothing is activated and every entry is destroyed.
		for(int i=0;i<cars.Length;i++)
			{
			Destroy(cars[i]);
			Destroy(brakeLights[i]);	
			}	
	}
	
}
