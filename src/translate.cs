/*
 * Drives the player's car along a road on its z axis. Each frame, Update moves the car forward by
 * speed_now, steers it sideways between x -1.25 and 3.861, and nudges cars ahead to change lane
 * while the horn is on. Coroutines and the brake, boost and nitro calls change speed_now over
 * time. A ramp jump is a sequence: rampCheck caches the nearest ramp's two targets, a "rampEnter"
 * trigger starts the jump, and FixedUpdate steers the car at each target in turn. The landing is
 * detected when both wheel colliders touch ground. Static flags such as gameMode, startGame and
 * levelClear carry this state to other scripts, and Start or Revive resets them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class translate : MonoBehaviour {
	public static bool gameOver;
	/// <summary>
	/// Filled in Start from oneWayRamps or twoWaysRamps. rampCheck scans it every frame for the
	/// nearest ramp ahead.
	/// </summary>
	public Transform[] ramps;
	public Transform[] oneWayRamps,twoWaysRamps;
	public Transform rampTarget;
	/// <summary>
	/// Static, so other scripts can read it. It is true from RampStarted until rampEnded; while it
	/// is set, Update stops its own forward motion and rampUpdate moves the car instead.
	/// </summary>
	public static bool rampStarted;
	bool rampOnce;
	/// <summary>
	/// Set when the car passes the second ramp target. checkForGround clears it on landing, and
	/// while it is set Update snaps the car down to road height once it falls low enough.
	/// </summary>
	public bool AirTimeStarted;
	public bool disableControls;
	public GameObject shockwaveEffect;
	public Image nitroImage;
	public AudioSource skidound,hornSound;
	public AudioClip brakeSound,crashSound,hitSound;
	/// <summary>
	/// isDead is set by crashFtn and cleared by Revive; while it is true, the brake, boost, nitro
	/// and headlight calls do nothing.
	/// </summary>
	public bool timerOver,isDead,stopAfterCaught,exploded;
	public static bool levelClear;
	public GameObject  boostColorPanel;
	public Text speedText;
	public Image speedometerNeedle;
	public GUIControl GUIScript;
	public GameObject explosion;
	/// <summary>
	/// Update drives the car only while this is "Play". revive sets it to "Revive" and gameoverFtn
	/// sets it to "GameOver".
	/// </summary>
	public static string gameMode; 
	public bool isCaught;
	float dist;
	public Image healthbar;
	public frictionEffect cameraShake;
	public camFollow cameraScipt;
	public cameraViews gameOverCam;
	public GameObject brokenglassImage,crashCamera,headlights;
	public AnimationClip leftSideHit,rightSideHit,caughtAnimation;
	bool brakeEffectOnce,steerOn;
	public GameObject leftSkidMark,rightSkidMark,boostSkidmarks,brakeEffect;
	public MotionBlur camScript;
	public Transform wheelFL,wheelFR,wheelRL,wheelRR;
	public static bool startGame;
	public GameObject brakeLights,boostEffect;
	public Transform COM;
	public Transform childPlayer;
	public Transform player;
	float x_position;
	/// <summary>
	/// speed_now is in world units per second and is applied with Translate. increaseSpeed pulls it
	/// toward max_speed, boosting raises it toward boostSpeed, nitro raises it toward nitroSpeed,
	/// and braking lowers it toward translateSpeed + 8.
	/// </summary>
	public float speed_now,steerValue,max_speed,steerSpeed,boostSpeed,nitroSpeed,translateSpeed;
	public bool applyingBrake,applyingBoost,applyingNitro;
	GameObject target_obj;
	float rotateSpeed,zRotateSpeed;
	public float UpdatedxPosition;
	public bool MoveAfterHit,moveLeft,moveRight;
	public bool headlightOn;
	TrafficControl trafficScript;
	public float healthPerHit;
	/// <summary>
	/// True when the stored "levels" value is 5 or 6.
	/// </summary>
	bool level5;
	bool endit;
	public levelsManager levelsScript;
	/// <summary>
	/// The static fields keep their values across scene loads, so each one is reset here before a
	/// run starts.
	/// </summary>
	void Start () {
		gameOver = false;
		rampStarted = false;

		//Picking Ramps based on the way
		if (PlayerPrefs.GetString ("Way").Equals ("oneWay")) {
			ramps = oneWayRamps;
		} else {
			ramps = twoWaysRamps;
		}
		rampOnce = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Each run starts with the stored nitro flag at 1; increaseNitroSpeed writes 0 when the
		// gauge runs out.
		PlayerPrefs.SetInt ("nitros", 1);
		if (PlayerPrefs.GetInt ("nitros") == 0) {
			nitroImage.fillAmount = 0;
		}
		level5 = false;
		if (PlayerPrefs.GetInt ("levels") == 5 || PlayerPrefs.GetInt ("levels") == 6)
			level5 = true;
		PlayerPrefs.SetFloat ("health", 10);

		levelClear = false;
		exploded = false;
		stopAfterCaught = false;
		isDead = false;
		timerOver = false;
		gameMode = "Play";
		headlightOn = false;
		steerOn = true;
		startGame = false;
		brakeEffectOnce = true;
		applyingBrake = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The run starts at translateSpeed, the base speed that decreaseSpeed also uses as its
		// floor.
		speed_now = translateSpeed;
		x_position = transform.position.x;
		// Both loops are started by name so that Revive can stop them with StopCoroutine using the
		// same names.
		StartCoroutine ("increaseSpeed", 2f);
		StartCoroutine ("setAnimation", 5f);
		healthPerHit = 0.1f;
	}

	/// <summary>
	/// Resets the same state as Start, but sets startGame to true so the car drives again at once.
	/// x_position is taken from the car's current x so that steerCar does not snap it to an older
	/// lane. The call ends with a camera reset and a short blink of the car.
	/// </summary>
	public	void Revive(){
		levelClear = false;
		brakeLights.SetActive (false);
		exploded = false;
		stopAfterCaught = false;
		isDead = false;
		timerOver = false;
		gameMode = "Play";
		isCaught = false;
		gameOver = false; 
		brakeEffect.SetActive (false);
		leftSkidMark.SetActive (false);
		rightSkidMark.SetActive (false);
		headlightOn = false;
		steerOn = true;
		startGame = false;
		brakeEffectOnce = true;
		applyingBrake = applyingNitro = applyingBoost = false;
		// These two calls run after isDead has been cleared, because both do nothing while it is
		// true.
		boostEndFtn ();
		nitroEndFtn ();
		hornSound.gameObject.SetActive (false);
		headlights.SetActive (false);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		speed_now = translateSpeed;
		x_position = player.transform.position.x;
		startGame = true;
		brokenglassImage.SetActive (false);
		explosion.SetActive (false);
		// Stopping before starting leaves a single copy of each loop; two copies of increaseSpeed
		// would add speed twice every second.
		StopCoroutine ("increaseSpeed");
		StopCoroutine ("setAnimation");
		StartCoroutine ("increaseSpeed", 2f);
		StartCoroutine ("setAnimation", 5f);
		StopCoroutine ("decreaseSpeed");
		gameOverCam.reviveCamera ();
		StartCoroutine ("flashPlayer");

		
	}

	/// <summary>
	/// Ramp motion runs at the physics rate. Inside FixedUpdate, Time.deltaTime returns the fixed
	/// step, so at 0.02 a move of 20 units per second advances the car 0.4 units per step.
	/// </summary>
	void FixedUpdate(){
		rampUpdate();
	}	
	void Update () {
	
		if(gameMode.Equals("Play")) {
			rotateTires();
			rampCheck();
			checkForGround();
			if(AirTimeStarted) {

				// While airborne, once the car falls to y 4 or lower but is still above 2.233, it
				// is frozen, levelled and placed at y 2.233. For example, y 3.5 becomes 2.233.
				if(transform.position.y <= 4) {
					if(this.transform.position.y > 2.233f) {
						this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						this.transform.eulerAngles = Vector3.zero;
						this.transform.position = new Vector3(transform.position.x,2.233f,transform.position.z);
					}
				}

			}

		}
		if(startGame && gameMode.Equals("Play")) {
			settingSpeedoMeterFtn();
			// When the car is not braking, boosting or using nitro, the body's pitch eases back to
			// -1 degrees.
			if(!applyingNitro && !applyingBrake && !applyingBoost ) {
				childPlayer.localEulerAngles = new Vector3(Mathf.LerpAngle(childPlayer.localEulerAngles.x,-1,15*Time.deltaTime),childPlayer.localEulerAngles.y,childPlayer.localEulerAngles.z);	
			}


			if((!isCaught && !gameOver) && steerOn  && !disableControls) {
				steerCar ();
			}
			// Forward motion pauses during a ramp, when caught, after an explosion or after game
			// over. At speed_now 30 and 60 frames per second, the car moves 0.5 units each frame.
			if (!stopAfterCaught && !exploded && !rampStarted && !isCaught && !gameOver) {
				transform.Translate (Vector3.forward * speed_now * Time.deltaTime);
			}
			if(MoveAfterHit) {
				MoveOnCollision();
			}
			// With the horn on, the nearest car ahead is told to consider a lane change. This
			// happens only if it is within 50 units and no more than 1 unit to either side. A
			// parent name containing "two way" selects the two-way traffic script.
			if(headlightOn) {
				target_obj  = GetTarget();
				if(target_obj != null) {
					dist = Vector3.Distance(target_obj.transform.position, transform.position);
					if (dist > 0 && dist <= 50) {        
						if (transform.position.x - target_obj.transform.position.x <= 1) {
							if (transform.position.x - target_obj.transform.position.x >= -1) {
								if(target_obj.transform.parent.name.Contains("two way")) {
									target_obj.GetComponent<TrafficControlTwoWay>().checkForLaneChange = true;
								} else {
									target_obj.GetComponent<TrafficControl>().checkForLaneChange = true;
								}
								
							}
						}
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Switches the first child off and on five times at 0.1 second intervals, about one second in
	/// all, and ends with it visible.
	/// </summary>
	IEnumerator flashPlayer() {
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
	}
	/// <summary>
	/// Each "rampTarget" collider disables itself after the first contact, so it raises rampCounter
	/// only once. A count of 1 turns the car toward target2, and a count of 2 launches it.
	/// CheckForTarget reacts to the same counter when the car reaches a target's z.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		

		//Ramp Jumping
		if (col.transform.tag.Equals ("rampTarget")) {
			rampCounter++;
			col.enabled = false;

			if (rampCounter == 1) {
				rampTarget = target2;
				transform.Translate (Vector3.forward * 20 * Time.deltaTime);
			
				Vector3 targetDirection = rampTarget.position - this.transform.position;
			  	Quaternion rotation = Quaternion.LookRotation (targetDirection);
			  	this.transform.rotation = rotation;
			} else if(rampCounter == 2) {	
				endit = true;
				AirTimeStarted = true;
				disableControls = false;
				x_position = player.transform.position.x;
				transform.Translate (Vector3.forward * 40 * Time.deltaTime);
				// Only vertical position stays free for the physics body; forward travel comes
				// from the Translate calls in rampUpdate.
				this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
				this.GetComponent<Rigidbody>().AddForce(Vector3.forward*120*Time.deltaTime,ForceMode.VelocityChange);
			}
		}
		if (col.transform.name.Equals ("rampEnter")) {
			RampStarted();
		}
	
			
				// Reaching "caughtTarget" while caught stops the LateUpdate pull and reports the
				// level as cleared.
				if (col.name.Equals ("caughtTarget") && isCaught) {
					stopAfterCaught = true;
					levelClear = true;
					levelsScript.levelTriggerFtn();
				}
			
	}
	public void increaseTimeScale(){
	}
	/// <summary>
	/// Restores normal time and the 0.02 second physics step, and is called on landing.
	/// </summary>
	void resetTimeScale(){
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = 0.02f;
	}
	/// <summary>
	/// Before the launch, the car moves at 20 units per second and turns to face rampTarget on
	/// every physics step. After the second target sets endit, it is pushed forward at 40 units per
	/// second until it lands.
	/// </summary>
	void rampUpdate () {
		CheckForTarget ();
		if (rampStarted && endit == false) {
			transform.Translate (Vector3.forward * 20 * Time.deltaTime);
			Vector3 targetDirection = rampTarget.position - this.transform.position;
			Quaternion rotation = Quaternion.LookRotation (targetDirection);
			this.transform.rotation = rotation;
		}
		if (rampStarted && rampCounter == 2 && endit == true) {
			this.GetComponent<Rigidbody>().AddForce(Vector3.forward*120*Time.deltaTime,ForceMode.VelocityChange);
			transform.Translate (Vector3.forward * 40 * Time.deltaTime);
		}
	}
	/// <summary>
	/// Acts when the car's z is within 0.5 of the target's z; for a target at z 100, that is from
	/// 99.5 to 100.5. A rampCounter of 0 takes neither branch.
	/// </summary>
	void CheckForTarget() {//check for the target
		if(rampStarted) {
			if (this.transform.position.z >= rampTarget.position.z - 0.5f) {
				if (this.transform.position.z <= rampTarget.position.z + 0.5f) {
					if (rampCounter == 1) {
						rampTarget = target2;
						transform.Translate (Vector3.forward * 20 * Time.deltaTime);
				
						Vector3 targetDirection = rampTarget.position - this.transform.position;
					  	Quaternion rotation = Quaternion.LookRotation (targetDirection);
					  	this.transform.rotation = rotation;
					} else if(rampCounter == 2) {
							
						endit = true;
						AirTimeStarted = true;
						disableControls = false;
						x_position = player.transform.position.x;
						transform.Translate (Vector3.forward * 40 * Time.deltaTime);
						this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
						this.GetComponent<Rigidbody>().AddForce(Vector3.forward*120*Time.deltaTime,ForceMode.VelocityChange);
					}
				}
			}
		}
		
	}

		/// <summary>
		/// Reset to 0 by RampStarted and raised only by rampTarget triggers.
		/// </summary>
		private int rampCounter;
		public Transform target2;
		/// <summary>
		/// Picks the ramp with the smallest squared distance among those ahead in z. If it is under
		/// 100 units ahead and no jump is running, its "target" and "target2" children are cached.
		/// An empty array, or no ramp ahead, leaves the targets unchanged.
		/// </summary>
		void rampCheck () {//main algo to find nearest target
			Transform ramp = null;
			float minDistSqr = Mathf.Infinity;
			Vector3 currentPos = this.transform.position;	
			foreach (Transform currentramps in ramps) {	
				Vector3 diff = currentramps.position - currentPos;
				float curDistance = diff.sqrMagnitude;			
				if (curDistance < minDistSqr) {
					if(currentramps.position.z  > this.transform.position.z){		
						ramp = currentramps;			
						minDistSqr = curDistance;
					}
				}
			}
			if(ramp!= null){
			if(ramp.position.z - this.transform.position.z > 0f){//this is the distance between the nearest ramp and this player
					if(ramp.position.z - this.transform.position.z < 100 && rampStarted == false) {// check whether the ramp is near by and this.ramp is not started
							rampTarget = ramp.FindChild("target").transform;
							target2 = ramp.FindChild("target2").transform;
						}			
					}
			}
		}		
		/// <summary>
		/// Only the boolean result of GetGroundHit is used; both wheels write into this shared
		/// value.
		/// </summary>
		WheelHit groundHit = new WheelHit();
		public WheelCollider wheel_F;
		public WheelCollider wheel_r;
		/// <summary>
		/// A landing needs both wheel colliders on the ground while airborne. Because of
		/// &amp;&amp;, the rear wheel is queried only when the front wheel reports a hit.
		/// </summary>
		void checkForGround () {
			if (wheel_F.GetGroundHit (out groundHit) && wheel_r.GetGroundHit (out groundHit) && AirTimeStarted == true) {
				rampEnded ();
				AirTimeStarted = false;
			}
		}
		/// <summary>
		/// Locks steering and resets the target counter so that the first rampTarget trigger counts
		/// as 1.
		/// </summary>
		public void RampStarted() {	
			// rampOnce stops a second rampEnter trigger from restarting the counter in mid-ramp.
			// rampEnded sets it again.
			if(rampOnce){//this is a simple bool 			
						rampStarted = true;	
						disableControls = true;
   					increaseTimeScale ();
						rampCounter = 0;
						endit = false;
						rampOnce = false;
			}
	}	
	/// <summary>
	/// Restores steering and freezes the body. The car is levelled and set to road height 2.233,
	/// and the child keeps its x but has y and z reset to 0. A shockwave then plays for 0.65
	/// seconds, with a 0.1 camera shake over 0.5 seconds.
	/// </summary>
	void rampEnded () {
		disableControls = false;
		this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		this.transform.eulerAngles = Vector3.zero;
		this.transform.position = new Vector3(transform.position.x,2.233f,transform.position.z);
		this.transform.GetChild (0).localPosition = new Vector3 (this.transform.GetChild (0).localPosition.x, 0, 0);
		rampOnce = true;
		rampStarted = false;	
		resetTimeScale ();
		shockwaveEffect.SetActive (true);
		this.cameraShake.amount = 0.1f;
		this.cameraShake.duration = 0.5f;
		this.cameraShake.shakeCameraEffect ();
		Invoke ("shockWaveOff", 0.65f);
	}
	void shockWaveOff() {
		shockwaveEffect.SetActive (false);
	}
	public void HitFtn() {
		this.cameraShake.shakeCameraEffect ();
	}
	/// <summary>
	/// Sets isDead first, which blocks further brake, boost and nitro input. A normal crash picks
	/// from Random.Range(0,10), values 0 to 9: the five even values stop the car under the
	/// game-over camera, and the odd values explode it. revive follows after 1.5 seconds. When the
	/// timer has run out, the car brakes instead and revive follows after 1 second. When caught,
	/// the car brakes and turns 60 degrees away from the gangster's side.
	/// </summary>
	public void crashFtn() {
		isDead = true;
		if (!isCaught && !timerOver && !levelClear) {
			if(Random.Range(0,10) % 2 == 0) {
				speed_now = 0;
				gameOverCam.gameOverCamera();
			}else {
				exploded = true;
				speed_now = 0;
				this.cameraShake.shakeCameraEffect();
				cameraShake.amount = 0.05f;
				explosion.SetActive(true);
			}

			brokenglassImage.SetActive(true);
			transform.audio.PlayOneShot(crashSound);
			Invoke("revive",1.5f);
		}
		if (timerOver) {	
			StartCoroutine("decreaseSpeed");
			transform.audio.PlayOneShot(brakeSound);
			applyingBrake = true;
			gameOverCam.brakeCamera();
			if (brakeEffectOnce) {
				brakeEffectOnce = false;
				brakeEffectFtn();
			}
			brakeLights.SetActive(true);
			childPlayer.localEulerAngles = new Vector3(Mathf.LerpAngle(childPlayer.localEulerAngles.x,3,5*Time.deltaTime),childPlayer.localEulerAngles.y,childPlayer.localEulerAngles.z);
			Invoke("revive",1.0f);
		}
		if (isCaught ){
			if(brakeEffectOnce){
				brakeEffectOnce = false;
				brakeEffectFtn ();		
			if(transform.position.x >= gangster.position.x){
					rotateAngle = -60;
				}else{
					rotateAngle = 60;
				}
			}
		}
	}
	public Transform target;
	public Transform gangster;
	float rotateAngle;
	/// <summary>
	/// While caught and before the caughtTarget trigger, the car stops its own drive. It moves
	/// toward target at 10 units per second and eases its yaw toward rotateAngle.
	/// </summary>
	void LateUpdate(){
		if (isCaught && stopAfterCaught == false) {
			speed_now =0;
			transform.position = Vector3.MoveTowards(transform.position, target.position, 10 * Time.deltaTime);
			float step = 10 * Time.deltaTime;
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.LerpAngle(transform.localEulerAngles.y,rotateAngle,step), transform.localEulerAngles.z);
				}
	}
	/// <summary>
	/// Only leaves the "Play" mode and hands control to the GUI; the car drives again once Revive
	/// is called.
	/// </summary>
	void revive() {
		gameMode = "Revive";
		GUIScript.reviveFtn();
	}
	public void gameoverFtn() {
		gameMode = "GameOver";
		GUIScript.gameOverFtn();
	}
	
	/// <summary>
	/// After a side hit, steering is off while roll and yaw ease back to 0 and x eases toward
	/// UpdatedxPosition. With moveLeft, UpdatedxPosition 1 and x 2, the move ends once x is 1.05 or
	/// less. If neither direction flag is set, it runs until MoveAfterHit is cleared elsewhere.
	/// </summary>
	public void MoveOnCollision() {
		steerOn = false;
		childPlayer.eulerAngles = new Vector3(childPlayer.eulerAngles.x,childPlayer.eulerAngles.y,Mathf.LerpAngle(childPlayer.eulerAngles.z,0,8*Time.deltaTime));
		this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x,Mathf.LerpAngle(this.transform.eulerAngles.y,0,8*Time.deltaTime),this.transform.eulerAngles.z);
		transform.position= new Vector3( Mathf.Lerp(transform.position.x,UpdatedxPosition,Time.deltaTime*5),transform.position.y,transform.position.z);
			if (moveLeft) {
				if (this.transform.position.x <= UpdatedxPosition + 0.05f) {
					animationEnd();
				}
			} else if (moveRight) {
				if (this.transform.position.x >= UpdatedxPosition - 0.05f) {
						animationEnd();
				}
			}
	}
	public void rightSideAnimate() {
		audio.PlayOneShot (hitSound);
		player.animation.Play (rightSideHit.name, PlayMode.StopAll);
	}
	public void leftSideAnimate() {
		audio.PlayOneShot (hitSound);
		player.animation.Play (leftSideHit.name, PlayMode.StopAll);
	}
	/// <summary>
	/// Hands control back to steerCar after a sideways move.
	/// </summary>
	void animationEnd() {
		steerOn = true;
		moveLeft =false;
		moveRight = false;
		MoveAfterHit = false;
		x_position = player.transform.position.x;
	}
	/// <summary>
	/// Spins each wheel 200 degrees per second for every unit of speed; speed 30 gives 6000 degrees
	/// per second.
	/// </summary>
	void rotateTires () {
		wheelFL.Rotate (200*speed_now*Time.deltaTime,0,0);
		wheelFR.Rotate (200*speed_now*Time.deltaTime,0,0);
		wheelRR.Rotate (200*speed_now*Time.deltaTime,0,0);
		wheelRL.Rotate (200*speed_now*Time.deltaTime,0,0);
	}
	/// <summary>
	/// Once a second, adds 1 while below max_speed unless the car is braking, boosting, using nitro
	/// or being pushed sideways, and subtracts 5 while above it. With max_speed 40 after a boost to
	/// 42, the speed drops to 37 and then climbs 38, 39, 40.
	/// </summary>
	IEnumerator increaseSpeed() {
		while(true) {
			if(speed_now < max_speed && !applyingBrake && !applyingBoost && !moveLeft && !moveRight && !applyingNitro) {
				speed_now += 1;
			} else if (speed_now > max_speed && !applyingBrake && !applyingBoost && !applyingNitro) {
				speed_now -= 5;
			}
			yield return new WaitForSeconds(1);
		}
	}
	/// <summary>
	/// Every five seconds, replays the body's race animation while the car cruises below speed 40
	/// without braking, boosting or nitro.
	/// </summary>
	IEnumerator setAnimation() {
		while(true) {
			if( !applyingBrake && !applyingBoost && !applyingNitro && speed_now < 40) {
				childPlayer.animation.Play("raceAnimation",PlayMode.StopAll);
			}
			yield return new WaitForSeconds(5);
		}
	}

	/// <summary>
	/// A tilt past 0.25 in either direction shows the skid mark on the opposite side and turns on
	/// the skid sound; inside that band, all three are off.
	/// </summary>
	void showSkidMarks(){
		if (!applyingBrake && !isCaught) {
			if (steerValue < -0.25f) {
				rightSkidMark.SetActive (true);
				leftSkidMark.SetActive (false);
				skidound.gameObject.SetActive (true);
			} else if (steerValue > 0.25f) {
				rightSkidMark.SetActive (false);
				leftSkidMark.SetActive (true);
				skidound.gameObject.SetActive (true);
			} else {
				rightSkidMark.SetActive (false);
				leftSkidMark.SetActive (false);
				skidound.gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Steering comes from accelerometer x on a device and the Horizontal axis in the editor.
	/// rotateSpeed is 50 in both cases, so (rotateSpeed - 49) is 1 and the sideways step is
	/// steerSpeed × steerValue × deltaTime. With steerSpeed 10, steerValue 0.5 and 60 frames per
	/// second, that is about 0.083 units. The tilt target is 0.5 × 50 = 25 degrees, capped at 8.
	/// Input between -0.04 and 0.04 counts as centred.
	/// </summary>
	void steerCar () {
		if (!Application.isEditor) {
			steerValue = Input.acceleration.x;
			rotateSpeed = 50;
		}else{
			steerValue = Input.GetAxis ("Horizontal");
			rotateSpeed = 50;
			}

		if (!levelClear) {
			showSkidMarks ();
			// x_position holds the last lateral x the car was steered to, and the else branches
			// below snap the car back to it. Comparing it with the 3.861 edge stops further right
			// steering once the car has been clamped there.
			if (steerValue > 0.04f && x_position != 3.861f) {
					if (player.transform.position.x < 3.861f) {
						zRotateSpeed = steerValue * rotateSpeed;
						if (zRotateSpeed > 8) {
							zRotateSpeed = 8;
						}
						childPlayer.eulerAngles = new Vector3(childPlayer.eulerAngles.x, childPlayer.eulerAngles.y, Mathf.LerpAngle(childPlayer.eulerAngles.z, zRotateSpeed, 8 * Time.deltaTime));
						transform.eulerAngles = new Vector3 (this.transform.eulerAngles.x, Mathf.LerpAngle (this.transform.eulerAngles.y, zRotateSpeed, 5 * Time.deltaTime), this.transform.eulerAngles.z);
						player.transform.position += new Vector3 (steerSpeed * steerValue * (rotateSpeed - 49) * Time.deltaTime, 0, 0);
						x_position = player.transform.position.x;
					}else if(player.transform.position.x > 3.861f){
						player.transform.position = new Vector3(3.861f,player.transform.position.y,player.transform.position.z);
						x_position = 3.861f;
						}
				
			} else if (steerValue < -0.04f && x_position != -1.25f) {		
					if (player.transform.position.x > -1.25f) {
						zRotateSpeed = steerValue * rotateSpeed;
						if (zRotateSpeed < -8) {
							zRotateSpeed = -8;
						}
						childPlayer.eulerAngles = new Vector3(childPlayer.eulerAngles.x, childPlayer.eulerAngles.y, Mathf.LerpAngle(childPlayer.eulerAngles.z, zRotateSpeed, 8 * Time.deltaTime));
						transform.eulerAngles = new Vector3 (this.transform.eulerAngles.x, Mathf.LerpAngle (this.transform.eulerAngles.y, zRotateSpeed, 5 * Time.deltaTime), this.transform.eulerAngles.z);						
						player.transform.position += new Vector3 (steerSpeed * steerValue * (rotateSpeed - 49) * Time.deltaTime, 0, 0);
						x_position = player.transform.position.x;
					}else if(player.transform.position.x <-1.25){
						player.transform.position = new Vector3(-1.25f,player.transform.position.y,player.transform.position.z);
						x_position = -1.25f;
					}
			} else {
					childPlayer.eulerAngles = new Vector3 (childPlayer.eulerAngles.x, childPlayer.eulerAngles.y, Mathf.LerpAngle (childPlayer.eulerAngles.z, 0, 8 * Time.deltaTime));
					transform.eulerAngles = new Vector3 (this.transform.eulerAngles.x, Mathf.LerpAngle (this.transform.eulerAngles.y, 0, 8 * Time.deltaTime), this.transform.eulerAngles.z);
					// With no steering, the car's x is pinned to x_position. Code that moves the
					// car sideways (a hit, a ramp, a revive) must update x_position, or the car
					// jumps back to the old lane.
					player.transform.position = new Vector3 (x_position, player.transform.position.y, player.transform.position.z);
			}
		} else {
			// After the level is cleared, input is ignored and the car straightens while it is
			// held at x_position.
			steerValue = 0;
			childPlayer.eulerAngles = new Vector3 (childPlayer.eulerAngles.x, childPlayer.eulerAngles.y, Mathf.LerpAngle (childPlayer.eulerAngles.z, 0, 8 * Time.deltaTime));
			transform.eulerAngles = new Vector3 (this.transform.eulerAngles.x, Mathf.LerpAngle (this.transform.eulerAngles.y, 0, 8 * Time.deltaTime), this.transform.eulerAngles.z);
			player.transform.position = new Vector3 (x_position, player.transform.position.y, player.transform.position.z);
		}
	}
	/// <summary>
	/// Shows the brake smoke and both skid marks for 0.75 seconds.
	/// </summary>
	public void brakeEffectFtn() {
		brakeEffect.SetActive (true);
		leftSkidMark.SetActive (true);
		rightSkidMark.SetActive (true);
		Invoke ("stopBrakeEffect", 0.75f);
	}
	void stopBrakeEffect () {
		brakeEffect.SetActive (false);
		leftSkidMark.SetActive (false);
		rightSkidMark.SetActive (false);
	}

	/// <summary>
	/// Adds 5 every half second while below boostSpeed, so the speed can end up to 4 above it. With
	/// boostSpeed 50 from 48, the result is 53.
	/// </summary>
	IEnumerator increaseBoostSpeed() {
		while(true) {
			if(!isDead && speed_now  < boostSpeed) {
				speed_now += 5;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	
	
	/// <summary>
	/// Removes 10 every half second while above translateSpeed + 8. With translateSpeed 20, a speed
	/// of 45 becomes 35, then 25, and stops there.
	/// </summary>
	IEnumerator decreaseSpeed() {
		while(true) {
 			if(speed_now >translateSpeed + 8) {
				speed_now -= 10;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	/// <summary>
	/// Starts slowing the car down, and increaseSpeed holds off while applyingBrake is set. The
	/// skid effect plays only once per brake, until brakeEndFtn rearms it.
	/// </summary>
	public void brakeFtn() {
		if (!isDead) {
			StartCoroutine ("decreaseSpeed");
			transform.audio.PlayOneShot (brakeSound);
			applyingBrake = true;
			gameOverCam.brakeCamera ();
			if (brakeEffectOnce) {
				brakeEffectOnce = false;
				brakeEffectFtn ();
			}
			brakeLights.SetActive (true);
			childPlayer.localEulerAngles = new Vector3(Mathf.LerpAngle(childPlayer.localEulerAngles.x,5,5*Time.deltaTime),childPlayer.localEulerAngles.y,childPlayer.localEulerAngles.z);
		}
	}
	public void brakeEndFtn() {
		if (!isDead) {
			StopCoroutine ("decreaseSpeed");
			gameOverCam.brakeCameraEnd ();
			brakeLights.SetActive (false);
			brakeEffect.SetActive (false);
			brakeEffectOnce = true;
			applyingBrake = false;
		}
	}
	/// <summary>
	/// boostEndFtn stops the coroutine started here; until then it keeps raising speed_now.
	/// </summary>
	public void boostFtn() {
		if (!isDead) {
			StartCoroutine ("increaseBoostSpeed");
			applyingBoost = true;
			gameOverCam.boostCamera ();
			childPlayer.localEulerAngles = new Vector3(Mathf.LerpAngle(childPlayer.localEulerAngles.x,-7,5*Time.deltaTime),childPlayer.localEulerAngles.y,childPlayer.localEulerAngles.z);
		}
	}
	public void boostEndFtn() {
		if (!isDead) {
			StopCoroutine ("increaseBoostSpeed");
			gameOverCam.boostCameraEnd ();
			applyingBoost = false;
		}
	}
	/// <summary>
	/// Nitro needs more than 0.0899 left in the gauge. Every 0.05 seconds the gauge drains by 0.01
	/// and the speed rises by 10 while below nitroSpeed, so a full gauge lasts about 92 ticks, or
	/// 4.6 seconds.
	/// </summary>
	public void nitroFtn() {
		if (!isDead) {
			if (nitroImage.fillAmount > 0.0899f) {
				StartCoroutine ("increaseNitroSpeed");
				gameOverCam.boostCamera ();
				applyingNitro = true;
				camScript.enabled = true;
				boostSkidmarks.SetActive (true);
				boostColorPanel.SetActive (true);
				boostEffect.SetActive (true);
				childPlayer.localEulerAngles = new Vector3 (Mathf.LerpAngle (childPlayer.localEulerAngles.x, -8, 5 * Time.deltaTime), childPlayer.localEulerAngles.y, childPlayer.localEulerAngles.z);
			} else {
				nitroEndFtn ();
			}
		}
	}
	IEnumerator increaseNitroSpeed() {
	
		while(true) {
			if(!isDead) {
				nitroImage.fillAmount -= 0.01f;
				if (nitroImage.fillAmount > 0.0899f) {
					if (speed_now  < nitroSpeed) {
						speed_now += 10;
					}
				} else {
						// An empty gauge is stored so that other code can read that the nitro is
						// used up.
						PlayerPrefs.SetInt("nitros",0);	
					nitroEndFtn();
				}
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
	/// <summary>
	/// Turns off all the nitro visuals and the loop, and runs when the player releases nitro or
	/// when the gauge runs out.
	/// </summary>
	public void nitroEndFtn () {
		if (!isDead) {
			StopCoroutine ("increaseNitroSpeed");
			boostSkidmarks.SetActive (false);
			camScript.enabled = false;
			boostColorPanel.SetActive (false);
			gameOverCam.boostCameraEnd ();
			boostEffect.SetActive (false);
			applyingNitro = false;
		}
	}

	/// <summary>
	/// While headlightOn is set, Update checks every frame for a car ahead to move out of the way.
	/// </summary>
	public void headlightFtn() {
		if (!isDead) {
			headlightOn = true;
			hornSound.gameObject.SetActive (true);
			headlights.SetActive (true);
		}
	}
	public void headlightOffFtn() {
		headlightOn =false;
		hornSound.gameObject.SetActive (false);
		headlights.SetActive (false);
	}
	/// <summary>
	/// The needle's angle is speed × 4 - 144: speed 0 gives -144 degrees, 36 gives 0 and 72 gives
	/// 144.
	/// </summary>
	void settingSpeedoMeterFtn() {
		speedometerNeedle.transform.localEulerAngles = new Vector3 (0, 180, speed_now*4 -144);
	}
	/// <summary>
	/// Searches every object tagged "cars" on each call and keeps the closest one with a greater z.
	/// It returns null when none is ahead, and also caches the chosen car's TrafficControl.
	/// </summary>
	private GameObject GetTarget(){
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("cars"); 
		GameObject closest = null; 
		float distance = Mathf.Infinity; 
		Vector3 position = transform.position; 
		foreach (GameObject go in gos)
		{
		Vector3 diff = go.transform.position - position;
		float curDistance = diff.sqrMagnitude;
		if (curDistance < distance)
		{
		if(go.transform.position.z  > gameObject.transform.position.z){
		closest = go;
		distance = curDistance; 
		}
		}
		}
		if (closest != null) {
			trafficScript = closest.GetComponent<TrafficControl>();	
		}
		return closest;
	}
}
