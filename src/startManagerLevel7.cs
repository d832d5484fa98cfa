/*
 * Runs a level's opening cut-scene: while translate.startGame is false, this object and the police
 * car drive forward at 10 units per second, and reaching a "start" trigger plays the camera move,
 * releases the player car and fades the screen out before the cut-scene objects are switched off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class startManagerLevel7 : MonoBehaviour {
	public Image fadeoutImage;
	public GameObject lightPanel;
	public GameObject policeCar; 
	public GameObject camera;
	public AnimationClip camStart;
	float alphaValue;
	public AudioClip hitSound;
	public GameObject playerCar;
	bool movePlayer;
	public cameraShake shakeScript;
	public frictionEffect camshake;
	public GameObject barrier;
	// Use this for initialization
	void Start () 
	{
		Invoke("showLights",6);
	}
	
	void showLights()
	{
		lightPanel.SetActive (true);
	}

	// Update is called once per frame
	void Update () 
	{
		if(!translate.startGame)
		{
			transform.Translate(10*Time.deltaTime * Vector3.forward);
			policeCar.transform.Translate(10*Time.deltaTime * Vector3.forward);
			if(movePlayer)
			{
				playerCar.transform.Translate(10*Time.deltaTime * Vector3.forward);
			}
		}	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.name.Contains("start"))
		{
			camera.animation.Play("camStart4", PlayMode.StopAll);
			// The player car starts moving a quarter second after the camera animation begins.
			Invoke("showPlayer",.25f);
			// fadingOut waits 0.25 s, then adds 0.1 to alphaValue every 0.25 s, so the black
			// overlay becomes opaque after about ten steps, near 2.75 s after the trigger.
			StartCoroutine("fadingOut");
		}
	}

	void showPlayer()
	{
		movePlayer = true;		
	}

	void OnCollisionEnter(Collision col)
	{
		// Hitting an object whose name contains "barrier" swaps it for the barrier field, shakes
		// the camera and plays the hit sound.
		if(col.transform.name.Contains("barrier"))
		{
			col.gameObject.SetActive(false);
			barrier.SetActive(true);
			camshake.shakeCameraEffect();
			shakeScript.enabled =  true;
			transform.audio.PlayOneShot(hitSound);
		}
	}

	void fadeOut()
	{
		fadeoutImage.color = new Color (0f,0f,0,alphaValue);
		// Once opaque, the overlay, camera, police car and first child are hidden, leaving the
		// player car active and moving.
		if(alphaValue >= 1.0f)
		{
			StopCoroutine("fadingOut");
			fadeoutImage.transform.parent.gameObject.SetActive(false);
			camera.SetActive(false);
			policeCar.SetActive(false);
			playerCar.SetActive(true);
			movePlayer=true;
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	IEnumerator fadingOut()
	{
		yield return new WaitForSeconds (.25f);
		while (true) {
			alphaValue+=0.1f;
			fadeOut ();
			yield return new WaitForSeconds (.25f);
		}
	}
}
