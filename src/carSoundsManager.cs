/*
 * Applies the saved sound and music volumes to the race audio sources at start, plays the police
 * start sound once, then each frame keeps the engine sound playing after the game starts and sets
 * its pitch from the player's speed.
 */
using UnityEngine;

public class carSoundsManager : MonoBehaviour {
	public    translate playerScript;
	public    AudioSource engineSound;
	public    AudioSource bgMusic;
	public    AudioSource policeCarSound;
	
	
	public    AudioSource timer;
	public    AudioSource skid;

	public    AudioSource startPoliceSound;

	public    AudioClip fastSound;
	public    AudioClip lowSound;
	public    AudioClip midSound;
	// Use this for initialization
	void Start () {
		timer.volume =PlayerPrefs.GetFloat("soundValue");
		// The skid source starts silent, whatever the saved sound level is.
		skid.volume = 0f;
		 
		this.transform.audio.volume = PlayerPrefs.GetFloat("soundValue");
		engineSound.volume =PlayerPrefs.GetFloat("soundValue");
		policeCarSound.volume = PlayerPrefs.GetFloat("soundValue");
		startPoliceSound.volume = PlayerPrefs.GetFloat("soundValue");
		bgMusic.volume =PlayerPrefs.GetFloat("musicValue");
		startPoliceSound.Play ();
	}
	void manageEngineSound()
	{	if(translate.startGame == true)
		{
		if(!engineSound.isPlaying)
			engineSound.Play();
	
		// Below 10 the pitch is 1, and both other branches set 1.05; a speed of exactly 30 matches
		// no branch and keeps the previous pitch.
		if(playerScript.speed_now<10)
		{
		engineSound.pitch = 1f;
		}
		else if(playerScript.speed_now>30)
		{
		engineSound.pitch = 1.05f;
		}
		else if(playerScript.speed_now<30)
		{
		engineSound.pitch = 1.05f;
		}
		}
	}
	

	// Update is called once per frame
	void Update () {
		manageEngineSound();
	}
}
