/*
 * Runs a police "pull over" countdown: showWarningFtn starts it, and warningFtn re-invokes itself
 * each warningWaitTime while this object's z is level with or up to 2 units behind the player's
 * and the level is not cleared. If the count runs out, the player car is marked caught and
 * crashed; if the player pulls away, the warning resets. revive returns everything to the idle
 * state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine.UI;
public class warningScript : MonoBehaviour {

	public AudioClip warningSound;
	public ParticleEmitter skid1,skid2;
	public Transform target;
	public GameObject caughtEffect;
	public AnimationClip warningAnim;
	public Transform player;
	public translate playerCarScript;
	public gangsterControl policeCarScript;
	public Transform child;
	private float warningWaitTime,rotateAngle;
	public Text warningText;
	public bool warningOnce;
	int timer=4;
	public Color orange;


	void Start () 
	{
		// A saved "levels" value of 3 or less gives a 0.75 s step instead of 1.0 s, so the arrest
		// comes sooner.
		if(PlayerPrefs.GetInt("levels")<=3)
		{
			warningWaitTime=0.75f;
		}
		else
		{
			warningWaitTime=1.0f;
		}
		warningOnce=true;
	}

	public void revive()
	{
		player.audio.Stop();
		caughtEffect.SetActive(false);
		transform.eulerAngles=Vector3.zero;
		child.localPosition=Vector3.zero;
		child.localEulerAngles=Vector3.zero;
		warningText.color=orange;
		// Cancelling the pending warningFtn is what stops a running countdown from arresting the
		// player after a revive.
		CancelInvoke("warningFtn");
		warningText.gameObject.SetActive(false);
		warningText.text="PULL OVER!!! 5";
		warningOnce=true;
		timer=4;
	}

	public void showWarningFtn()
	{
		// The warningOnce guard stops repeated calls from starting parallel countdowns; revive
		// and a cancelled countdown set it back to true.
		if(warningOnce==true)
		{
			player.audio.PlayOneShot(warningSound);
			warningText.gameObject.SetActive(true);
			warningText.transform.GetComponent<Animator>().enabled=true;
			warningText.text="PULL OVER!!! 5";
			timer=4;
			Invoke("warningFtn",warningWaitTime);
			warningOnce=false;
		}
	}

	IEnumerator rotate()
	{
		while(true)
		{
			child.transform.localEulerAngles=new Vector3(0,Mathf.Lerp(child.transform.localEulerAngles.x,60,30*Time.deltaTime),0);		
			yield return new WaitForSeconds(0.1f);
		}
	}

	void warningFtn()
	{
		// Traced at 0.75 s: the text starts at 5, the next four calls show 4, 3, 2 and 1, and the
		// fifth call arrests, about 3.75 s after showWarningFtn.
		if((transform.position.z <= player.transform.position.z)&&(transform.position.z >= player.transform.position.z -2)&&!translate.levelClear)
		{
			if(timer>0){
				warningText.transform.GetComponent<Animator>().Play(warningAnim.name,-1,0);
				warningText.text="PULL OVER!!! "+timer;
				timer--;
				Invoke("warningFtn",warningWaitTime);
			}
			else if(timer<=0 && playerCarScript.isDead==false)
			{
				warningText.transform.GetComponent<Animator>().Play("arrestedAnim",-1,0);
				warningText.color=Color.red;
				warningText.text="Gangster Got Arrested!!";
				playerCarScript.isCaught=true;
				playAnimation();
				playerCarScript.crashFtn();
			}
		}
		else
		{
			player.audio.Stop();
			warningText.color=orange;			
			warningText.gameObject.SetActive(false);
			warningText.text="PULL OVER!!! 5";
			timer=4;
			warningOnce=true;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// This only acts after an arrest: it halts the player car and the skid emitters that
		// playAnimation turned on.
		if(col.name.Equals("caughtTarget") && playerCarScript.isCaught)
		{
			playerCarScript.stopAfterCaught=true;
			skid1.emit=false;skid2.emit=false;
		}
	}

	void playAnimation()
	{
		skid1.emit=true;
		skid2.emit=true;
		caughtEffect.SetActive(true);
		// Half a second after the caught effect appears, the police car's rotation is stopped.
		Invoke("effectOff",0.5f);
	}

	void effectOff()
	{
		policeCarScript.stopRotate=true;
	}
}
