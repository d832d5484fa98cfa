/*
 * Runs one race in Levels mode. Start reads the saved level number and sets up a countdown for
 * levels 1, 2 and 6, or a checkpoint goal with a progress bar for levels 3, 4, 5, 7 and 8. Outside
 * Levels mode it hides these objects and disables itself. Update runs the timer and the progress
 * bar, ends the run when time runs out, and calls levelTriggerFtn once the checkpoint is passed.
 * levelTriggerFtn then either pays the level's reward once or schedules gameOver.
 */
using UnityEngine;


using UnityEngine.UI;

public class levelsManager : MonoBehaviour {
	public AudioSource timerSound;
	public GameObject overTakePanel;
	public GameObject timeLeftPanel;
	public  GameObject level4Panel;
	public  Transform timerImage;
	public   Transform timerImagelevel4;
	public Text timerText;
	public Text level4Timer;
	public GameObject timeOverText;
	public GameObject careerMapPanel;


	public Transform checkPointGameObject;
	public GUIControl GUIScript;
	private float distance;
	private bool triggered;

	
	public Image CareerFG;
	public  Image carImage;
	private float carUpdatedPosition;
	
	private float totalDistance;
	private float playerPosition;
	
	private float imageTotalDistance;
	private float timer;
	public translate playerCarScript;
	
	private bool level4;
	private bool level5;
	
	private bool level1;
	private bool level6;// Level 6;
	private bool level7;
	private bool level2;
	private bool level3;
	public Color red;
	public Color white;

	private string timeLeft;
	private int mins;
	private int secs;
	private bool timeOverOnce;
	private bool rewardOnce;
	void Start () {
		triggered =false;
		timeOverOnce = true;
		rewardOnce = true;
		if (PlayerPrefs.GetString("Mode").Equals("Levels")==true)
		{
			checkPointGameObject.gameObject.SetActive(true);
			// imageTotalDistance is the bar width in local units; with the 280 offset in Update,
			// the car icon moves from -280 to 260.
			imageTotalDistance =540f;
			level2 = level3 = level4 =level5=level1=level6=level7 = false;
			if(PlayerPrefs.GetInt("levels")==1)
			{
				level1=true;
				timer = 120;
				timeLeftPanel.SetActive(true);
				checkPointGameObject.gameObject.SetActive(false);
				
			}
			else if(PlayerPrefs.GetInt("levels")==2)
			{
				level2 =true;
				timer = 90;
				timeLeftPanel.SetActive(true);
				checkPointGameObject.gameObject.SetActive(false);
				
			}
			else if(PlayerPrefs.GetInt("levels")==3)
			{
				level3 =true;
				totalDistance = 4000;
				// The checkpoint is placed the goal distance ahead of this object's current z.
				checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,	checkPointGameObject.position.y,transform.position.z+4000);
				careerMapPanel.SetActive(true);
				
			}
			else if(PlayerPrefs.GetInt("levels")==4)
			{
				totalDistance= 3000;
				level4 =true;
				checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,	checkPointGameObject.position.y,transform.position.z+3000);
				careerMapPanel.SetActive(true);
				
			}
			else if(PlayerPrefs.GetInt("levels")==5)
			{
				level5 =true;
				totalDistance = 5000;
				careerMapPanel.SetActive(true);
				checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,	checkPointGameObject.position.y,transform.position.z+5000);
				
			}else if(PlayerPrefs.GetInt("levels")==6)
			{
				level6=true;
				timeLeftPanel.SetActive(true);
				timer = 90;
			}
			else if(PlayerPrefs.GetInt("levels")==7)
			{
				level7 =true;
				
				totalDistance = 5000;
				careerMapPanel.SetActive(true);
				checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,	checkPointGameObject.position.y,transform.position.z+5000);
				
			}
			else if(PlayerPrefs.GetInt("levels")==8)
			{
				// Level 8 reuses the level7 flag, so it runs the same distance logic with a
				// 6000-unit goal.
				level7 =true;
				
				totalDistance = 6000;
				careerMapPanel.SetActive(true);
				checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,	checkPointGameObject.position.y,transform.position.z+6000);
				
			}
			
			
		}
		else
		{
			
			checkPointGameObject.gameObject.SetActive(false);
			careerMapPanel.SetActive(false);
			
			this.enabled = false;
		}
		
	}//start.
	
	/// <summary>
	/// Only the timed levels gain 15 seconds and re-arm the time-out; other levels are unchanged.
	/// </summary>
	public void revive(){
		if(level1 || level2 || level6)
		{
		timer+=15;
		timeOverText.SetActive(false);
		playerCarScript.isCaught=false;
		timeOverOnce=true;
		}
	}
	void Update () {
		if(translate.startGame == true)
		{
		if(level3 || level4 || level5 || level6 || level7)
		{
			distance = checkPointGameObject.transform.position.z -transform.position.z;
			// Example: totalDistance 4000 and z 1898.19 give playerPosition 2000, a fill of 0.5
			// and carUpdatedPosition 270, so the icon sits at x -10.
			playerPosition = 101.81f+transform.position.z;
			
			//distance between 540 and 280
			
			carUpdatedPosition = (playerPosition*imageTotalDistance)/totalDistance;
			
			
			CareerFG.fillAmount =(playerPosition/totalDistance);
			

			carImage.transform.localPosition = new Vector3(carUpdatedPosition-280f,carImage.transform.localPosition.y, carImage.transform.localPosition.z);
		}
		
		
		
		
		
		
		if(translate.gameMode.Equals("Play"))
		{
			if(level1 || level2 || level6 )
			{
				
			// Decrementing stops once timer is not positive, so it ends slightly negative; for
			// example 0.01 minus a 0.02 frame leaves -0.01, which fires the time-out below.
			if(timer>0)
			{
				timer -= Time.deltaTime;
				
				// The cast comes before the modulo: 75.6 becomes 75, giving 1 minute 15 seconds,
				// shown as "01 : 15".
				secs = (int)timer %60 ;
				mins = (int)timer/60;
				timeLeft =  string.Format("{0:00} : {1:00}",mins,secs);
				
				timerText.text = timeLeft;
				level4Timer.text = timeLeft;
				
				
			}
			// Under 8 seconds the warning sound is enabled and both timer images pulse, restarted
			// only when not already playing; otherwise colors, scales and animations are reset
			// every frame.
			if(timer<8){
				
				timerSound.gameObject.SetActive(true);
				if(!timerImage.animation.IsPlaying("timerImageAnimation"))
				{
					timerImage.animation.Play("timerImageAnimation",PlayMode.StopAll);
				}
				if(!timerImagelevel4.animation.IsPlaying("timerImageAnimation"))
				{
					timerImagelevel4.animation.Play("timerImageAnimation",PlayMode.StopAll);
				}
				timerText.color = red;
				level4Timer.color = red;
			}else{
				
				timerSound.gameObject.SetActive(false);
				timerText.color = white;
				level4Timer.color = white;
				timerImage.animation.Stop();
				timerImage.transform.localScale = new Vector3(1f,1f,1f);
				timerImagelevel4.animation.Stop();
				timerImagelevel4.transform.localScale = new Vector3(1f,1f,1f);
			}
			// timeOverOnce lets the time-out fire once until revive re-arms it.
			if(timer<0 && timeOverOnce)
			{
				timeOverText.SetActive(true);
				timeOverOnce = false;
				playerCarScript.timerOver = true;
				playerCarScript.crashFtn();
			}
			}
		}
		
		
		// Passing 1 unit beyond the checkpoint ends the level once (cleared only after an arrest);
		// distance stays zero in timed levels unless the checkpoint is reached.
		if ((distance<=-1 && triggered==false))
		{
			triggered =true;
			
			levelTriggerFtn();
		}
		}
	}//update
	/// <summary>
	/// The collider path reaches this without checking triggered, so it can run more than once;
	/// rewardOnce limits payment, but the uncaught branch schedules gameOver on each call.
	/// </summary>
	public void levelTriggerFtn(){
		
		if(!playerCarScript.isCaught)
		{
			playerCarScript.brakeEffectFtn();
			Invoke("gameOver",1.25f);
			
			
		}else{
			
			// rewardOnce lets the reward be paid at most once per run.
			if(rewardOnce  )
			{
				rewardOnce = false;
				
				// Rewards are 1000 times the level for levels 1 to 7 and 7500 for level 8; reward
				// holds the amount paid while score accumulates it.
				if(PlayerPrefs.GetInt("levels")==1)
				{
					// Levels 1 and 2 pay only while time remains; otherwise the run ends the same
					// way as the uncaught branch.
					if(timer>0)
					{
						scoreScript.reward = 1000;
						scoreScript.score +=1000;
						GUIScript.levelClearFtn();
					}else{
						playerCarScript.isCaught=true;
						
						playerCarScript.brakeEffectFtn();
						Invoke("gameOver",1.25f);
					}
					
				}else if(PlayerPrefs.GetInt("levels")==2)
				{
					if(timer>0)
					{
						scoreScript.reward = 2000;
						scoreScript.score +=2000;
						GUIScript.levelClearFtn();
					}else{
						playerCarScript.isCaught=true;
						
						playerCarScript.brakeEffectFtn();
						Invoke("gameOver",1.25f);
					}
				}
				else if(PlayerPrefs.GetInt("levels")==3)
				{
					print("give reward");
					scoreScript.reward = 3000;
					scoreScript.score +=3000;
					GUIScript.levelClearFtn();
				}
				else if(PlayerPrefs.GetInt("levels")==4)
				{
					
					scoreScript.reward = 4000;
					scoreScript.score +=4000;
					GUIScript.levelClearFtn();
				}
				else if(PlayerPrefs.GetInt("levels")==5)
				{
					
					scoreScript.reward = 5000;
					scoreScript.score +=5000;
					GUIScript.levelClearFtn();
				}
				else if(PlayerPrefs.GetInt("levels")==6)
				{
					// Level 6 pays only with a full health bar.
					if(playerCarScript.healthbar.fillAmount>=1)
					{
						scoreScript.reward = 6000;
						scoreScript.score +=6000;
						GUIScript.levelClearFtn();
					}else
					{
						
						playerCarScript.brakeEffectFtn();
						Invoke("gameOver",1.25f);
					}
				}else if(PlayerPrefs.GetInt("levels")==7)
				{
					
					scoreScript.reward = 7000;
					scoreScript.score +=7000;
					GUIScript.levelClearFtn();
				}
				else if(PlayerPrefs.GetInt("levels")==8)
				{
					
					scoreScript.reward = 7500;
					scoreScript.score +=7500;
					GUIScript.levelClearFtn();
				}
				
				
				
				
			}
			}
		
		
		
	}
	/// <summary>
	/// Setting gameMode away from "Play" also stops the countdown in Update.
	/// </summary>
	void  gameOver (){
		GUIScript.gameOverFtn();
		translate.gameMode = "GameOver";
	} 

	
	void  OnTriggerEnter ( Collider col  ){

		if (col.name.Equals("levelclearTrigger"))
		{
			triggered =true;
			
			levelTriggerFtn();
		}
	
	}//collider End.
	
}
