/*
 * Runs a chasing police car's arrest sequence. showWarningFtn starts one countdown, and warningFtn
 * repeats every 1.5 seconds while this car is ahead of the player in z and the level isn't
 * cleared. At zero the player is marked caught, the arrest effects play and the player car
 * crashes. If the player draws level or ahead, the warning resets. While caught, LateUpdate chases
 * target until the caughtTarget trigger stops it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class policeCarChase : MonoBehaviour {

	// Use this for initialization
	void Start () {
		warningOnce = true;
	}
	public AudioClip warningSound;
	public ParticleEmitter skid1;
	public ParticleEmitter skid2;
	public Transform target;
	public GameObject caughtEffect;
	public AnimationClip leftCaught;
	public AnimationClip rightCaught;
	public AnimationClip warningAnim;
	private float  caughtSpeed;
	public Transform player;
	public translate playerCarScript;
	public policeCarControl policeCarScript;
	private float rotateAngle;
	public Transform child;
	public Text warningText;
	public bool warningOnce;
	public Color orange;

	/// <summary>
	/// The text first shows 5 while timer holds 4.
	/// </summary>
	private int timer = 4;
	public void revive(){
		player.audio.Stop();
		caughtEffect.SetActive(false);
		transform.eulerAngles = Vector3.zero;
		child.localPosition = Vector3.zero;
		child.localEulerAngles = Vector3.zero;
		warningText.color = orange;
	CancelInvoke("warningFtn");
	warningText.gameObject.SetActive(false);
		warningText.text = "SPEED UP!!! 5";
	warningOnce = true;
	timer=4;
	}
	public void  showWarningFtn (){	
	if(warningOnce)
	{
	
		player.audio.PlayOneShot(warningSound);
		warningText.gameObject.SetActive(true);
		warningText.transform.GetComponent<Animator>().enabled = true;
	warningText.text = "SPEED UP!!! 5";
		timer = 4;
		Invoke("warningFtn",1.5f);
		// warningOnce keeps repeated calls from starting more countdowns until revive or a cancel.
		warningOnce = false;
	}
	}
	
	IEnumerator  rotate (){
		while (true) {
			child.transform.localEulerAngles = new Vector3 (0,Mathf.Lerp(child.transform.localEulerAngles.x, 60f, 30f * Time.deltaTime),0);
			
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	void  warningFtn (){
	
		if(((transform.position.z > player.transform.position.z)) && !translate.levelClear)
		{
			// Trace: warningFtn shows 4, 3, 2 and 1 at 1.5, 3, 4.5 and 6 seconds, and the arrest
			// comes at 7.5 seconds.
			if (timer > 0)
			{
				warningText.transform.GetComponent<Animator>().Play(warningAnim.name,-1,0);
				warningText.text = "SPEED UP!!! " + timer;
				timer--;
				Invoke("warningFtn",1.5f);
			}else if(timer <= 0 && !playerCarScript.isDead)
			{
				warningText.transform.GetComponent<Animator>().Play("arrestedAnim",-1,0);
				warningText.color = Color.red;
				warningText.text = "You Got Arrested!!";
				playerCarScript.isCaught = true;
				playAnimation();
				playerCarScript.crashFtn();
			}
				
			
		}else
		{
			player.audio.Stop();
			warningText.color = orange;
			warningText.gameObject.SetActive(false);
			warningText.text = "SPEED UP!!! 5";
			timer = 4;
			warningOnce = true;
			
		}
		
	}
	
	void OnTriggerEnter(Collider col){
		if (col.name.Equals("caughtTarget"))
		{
		
			if(playerCarScript.isCaught)
			{
				// stopAfterCaught ends the LateUpdate pursuit, and the skid particles are switched
				// off with it.
				playerCarScript.stopAfterCaught=true;
				skid1.emit = false;
				skid2.emit = false;
			}
		
		}
	}
	void  LateUpdate (){
		if (playerCarScript.isCaught && !playerCarScript.stopAfterCaught)
		{
			transform.position = Vector3.MoveTowards(transform.position,target.position,caughtSpeed*Time.deltaTime);
			
			// Example: caughtSpeed 21 and a 0.02-second frame give 0.42, turning the yaw 42
			// percent of the way toward rotateAngle.
			float step = caughtSpeed*Time.deltaTime;
			child.localEulerAngles = new Vector3(child.localEulerAngles.x,Mathf.LerpAngle(child.localEulerAngles.y, rotateAngle, step),child.localEulerAngles.z);
		}
	}
	
	void  playAnimation (){
		skid1.emit = true;
		skid2.emit = true;
		caughtEffect.SetActive(true);
		
		caughtSpeed = playerCarScript.speed_now+1f;
		// The car turns to -60 when it is on the player's higher-x side and to 60 otherwise.
		if(transform.position.x > player.transform.position.x)
		{
			rotateAngle = -60;
			
			
			
		}else
		{
			rotateAngle = 60;
		}
		// effectOff waits for the length of the right-side clip, whichever side was chosen.
		Invoke("effectOff",rightCaught.length);
		
		

	}
	
	void  effectOff (){
		policeCarScript.stopRotate = true;
	}
}
