/*
 * When the car hits a side collider, this plays a dashboard shake and a friction sound and cuts
 * the car's speed by 3 if it is above 8. It shows sparks and smoke and starts a camera shake. Half
 * a second later disableFriction turns all of these off.
 */
using UnityEngine;

public class frictionEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		cameraShakeScript .enabled = false;
		amount = 0.03f;
		duration = 1f;
	}
       
		public AudioClip frictionSound;
		public GameObject  smokeEffect;
		public cameraShake cameraShakeScript;
		public  GameObject Rightfriction;
		public GameObject leftfriction;
		public  translate carControlScript;
	    public float amount;
		public float duration;
	  

	void  OnCollisionEnter ( Collision col  ){
		if(col.transform.tag.Equals("sideCollider"))
		{
		dashBoardView.animation.Play(dashboardShake.name,PlayMode.StopAll);

		if(carControlScript.speed_now>8)
			carControlScript.speed_now-=3;
		transform.audio.PlayOneShot(frictionSound);
		// Cancelling the pending reset lets a new hit restart the half-second window, so an
		// earlier hit's reset does not cut the new effects short.
		CancelInvoke("disableFriction");
		
		// The right-side sparks show when the car's x is above 1, otherwise the left-side ones.
		if(transform.position.x>1f)
		{
			Rightfriction.SetActive(true);
		}
		else{
			leftfriction.SetActive(true);
		}
		
		  smokeEffect.SetActive(true);
		    amount = 0.04f;
		    duration = 1.0f;
		   
		   /// shake the camera
		   shakeCameraEffect();
		}
	}
	
	
	public GameObject dashBoardView;
	public AnimationClip dashboardShake;
	
	public void shakeCameraEffect(){
		cameraShakeScript.shakeAmount = amount;
		cameraShakeScript.shakeDuration =duration;
		cameraShakeScript .enabled = true;
		Invoke("disableFriction",0.5f);
	}
	
	void disableFriction(){
			dashBoardView.animation.Stop();
	
		Rightfriction.SetActive(false);
		leftfriction.SetActive(false);
		smokeEffect.SetActive(false);
		cameraShakeScript.enabled = false;
	}
}
