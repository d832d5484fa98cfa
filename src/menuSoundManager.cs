/*
 * Applies the saved sound level to five menu audio sources on Awake. If no level has been saved
 * yet, it first stores a default of 1. Being public, resetSounds can also be called again to
 * reapply the value.
 */
using UnityEngine;

public class menuSoundManager : MonoBehaviour {
	public Transform spinSound;
	public Transform dailyBonusSound;
	public  Transform police;
	public Transform yellowCar;
	public Transform whiteCar;
	// Use this for initialization
	 void Awake() {
	resetSounds();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void  resetSounds()
	{
		if(!PlayerPrefs.HasKey("soundValue"))
		{
			PlayerPrefs.SetFloat("soundValue",1f);
		}
		spinSound.audio.volume = PlayerPrefs.GetFloat("soundValue");
		dailyBonusSound.audio.volume = PlayerPrefs.GetFloat("soundValue");
		police.audio.volume = PlayerPrefs.GetFloat("soundValue");
		whiteCar.audio.volume	= PlayerPrefs.GetFloat("soundValue");
		yellowCar.audio.volume = PlayerPrefs.GetFloat("soundValue");

	}
}
