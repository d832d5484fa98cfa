using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

// The game's scenes, built in code from its scripts with the references and values a scene file holds.
public class Race {
	public translate car;
	public levelsManager levels;
	public GUIControl gui;
	public frictionEffect friction;
	public cameraShake shake;
	public warningScript gangsterWarning;
	public policeCarChase police;
	public Transform chaser;
	public startManagerLevel7 intro;

	// The revive panel's two buttons.
	public void reviveFtn () {
		gui.revivePanel.SetActive (false);
		car.Revive ();
		levels.revive ();
		if (gangsterWarning != null)
			gangsterWarning.revive ();
		else
			police.revive ();
	}
	public void giveUpFtn () {
		gui.revivePanel.SetActive (false);
		car.gameoverFtn ();
	}
}

public class Menu {
	public levelPreferences[] levels = new levelPreferences[8];
	public menuSoundManager sounds;
	public Transform cloud;
}

public static class Scenes {
	public const float laneWidth = 2.2f;

	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3 (x, y, z);
		o.SetActive (active);
		return o;
	}

	// Art, sound and UI that the scripts only need to find: blank placeholders named after their fields.
	static T Blank<T> (string name, Transform parent = null, bool active = true) where T : Component, new () {
		return Obj (name, parent, 0, 0, 0, active).AddComponent<T> ();
	}

	static AnimationClip Clip (string name) {
		return new AnimationClip { name = name, length = 1 };
	}

	static BoxCollider Box (GameObject o, float width, float height, float length, bool trigger = false) {
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, height, length);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Car (string name, Transform parent, float x, float z, float yAngle = 0) {
		GameObject car = Obj (name, parent, x, 2.233f, z);
		car.transform.localEulerAngles = new Vector3 (0, yAngle, 0);
		Box (car, 1.6f, 1, 4);
		car.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		return car;
	}

	static void Traffic<T> (string name, GameObject group, float x, float z, float yAngle) where T : TrafficControl, new () {
		GameObject car = Car (name, group.transform, x, z, yAngle);
		car.tag = "cars";
		T traffic = car.AddComponent<T> ();
		traffic.speed = 15;
		traffic.laneWidth = laneWidth;
		traffic.laneChangeSpeed = 5;
	}

	static T Chaser<T> (string name, Race race, translate player, float z) where T : policeCarControl, new () {
		GameObject car = Car (name, null, 1.3f + laneWidth, z);
		Transform body = Obj ("body", car.transform).transform;
		T control = car.AddComponent<T> ();
		control.player = player.transform;
		control.playerCarScript = player;
		control.wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
			control.wheels[i] = Obj ("wheel", body, i < 2 ? -0.8f : 0.8f, -0.5f, i % 2 == 0 ? 1.3f : -1.3f).transform;
		race.chaser = player.gangster = car.transform;
		return control;
	}

	static Text WarningText () {
		Text text = Blank<Text> ("warningText", null, false);
		text.gameObject.AddComponent<Animator> ();
		return text;
	}

	public static Menu LoadMenu () {
		Menu menu = new Menu ();
		Host.Load (() => {
			for (int i = 0; i < 8; i++) {
				GameObject button = Obj ("level" + (i + 1));
				button.AddComponent<Image> ();
				levelPreferences level = menu.levels[i] = button.AddComponent<levelPreferences> ();
				level.star = Blank<Image> ("star", button.transform);
				level.lockImage = Obj ("lockImage", button.transform);
				level.cleared = new Sprite { name = "cleared" };
				level.Uncleared = new Sprite { name = "uncleared" };
			}
			menuSoundManager sounds = menu.sounds = Obj ("menuSoundManager").AddComponent<menuSoundManager> ();
			sounds.spinSound = Blank<AudioSource> ("spinSound").transform;
			sounds.dailyBonusSound = Blank<AudioSource> ("dailyBonusSound").transform;
			sounds.police = Blank<AudioSource> ("police").transform;
			sounds.yellowCar = Blank<AudioSource> ("yellowCar").transform;
			sounds.whiteCar = Blank<AudioSource> ("whiteCar").transform;
			menu.cloud = Obj ("cloud", null, 0, 30, 100).transform;
			menu.cloud.gameObject.AddComponent<moveCloud> ();
		});
		Host.Frame ();
		return menu;
	}

	public static Race LoadRace () {
		Race race = new Race ();
		Host.Load (() => BuildRace (race));
		Host.Frame ();
		return race;
	}

	static void BuildRace (Race race) {
		bool levelsMode = PlayerPrefs.GetString ("Mode").Equals ("Levels");
		bool level7 = levelsMode && PlayerPrefs.GetInt ("levels") == 7;

		// The road: two sections that desertTrack leapfrogs, each with its side walls.
		GameObject[] track = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			track[i] = Obj ("road section " + (i + 1), null, 4.53f, 0, i * 190.64f);
			Box (track[i], 12, 1, 190.64f).center = new Vector3 (-3.23f, 1, 0);
			foreach (float wallX in new float[] { 0.07f, -6.53f }) {
				GameObject wall = Obj ("side wall", track[i].transform, wallX);
				wall.tag = "sideCollider";
				Box (wall, 0.4f, 3, 190.64f).center = new Vector3 (0, 2, 0);
			}
		}

		// The HUD.
		GUIControl gui = race.gui = Obj ("GUI").AddComponent<GUIControl> ();
		gui.startDelay = level7 ? 9 : 3;
		gui.revivePanel = Obj ("revivePanel", null, 0, 0, 0, false);
		gui.gameOverPanel = Obj ("gameOverPanel", null, 0, 0, 0, false);
		gui.levelClearPanel = Obj ("levelClearPanel", null, 0, 0, 0, false);
		gui.rewardText = Blank<Text> ("rewardText", gui.levelClearPanel.transform);
		gui.scoreText = Blank<Text> ("scoreText", gui.levelClearPanel.transform);

		// The player's car, its body (child 0) with the five cars, wheels and wheel colliders.
		GameObject player = Car ("player car", null, 1.3f, 0);
		player.tag = "Player";
		player.AddComponent<AudioSource> ();
		player.AddComponent<Animation> ();
		GameObject body = Obj ("body", player.transform);
		body.AddComponent<Animation> ();
		GameObject brakeLights = Obj ("brakeLights", player.transform, 0, 0, 0, false);
		carSwitchScript carSwitch = player.AddComponent<carSwitchScript> ();
		string[] colours = { "orange", "yellow", "blue", "white", "red" };
		carSwitch.cars = new GameObject[5];
		carSwitch.brakeLights = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			carSwitch.cars[i] = Obj (colours[i] + " car", body.transform, 0, 0, 0, false);
			carSwitch.brakeLights[i] = Obj (colours[i] + " brake lights", brakeLights.transform, 0, 0, 0, false);
		}
		translate car = race.car = player.AddComponent<translate> ();
		car.player = player.transform;
		car.childPlayer = body.transform;
		car.brakeLights = brakeLights;
		car.wheelFL = Obj ("wheelFL", body.transform, -0.8f, -0.5f, 1.3f).transform;
		car.wheelFR = Obj ("wheelFR", body.transform, 0.8f, -0.5f, 1.3f).transform;
		car.wheelRL = Obj ("wheelRL", body.transform, -0.8f, -0.5f, -1.3f).transform;
		car.wheelRR = Obj ("wheelRR", body.transform, 0.8f, -0.5f, -1.3f).transform;
		car.wheel_F = Obj ("wheel_F", player.transform, 0, -0.5f, 1.3f).AddComponent<WheelCollider> ();
		car.wheel_r = Obj ("wheel_r", player.transform, 0, -0.5f, -1.3f).AddComponent<WheelCollider> ();
		car.translateSpeed = 20;
		car.max_speed = 38;
		car.boostSpeed = 50;
		car.nitroSpeed = 70;
		car.steerSpeed = 4;
		car.GUIScript = gui;
		car.nitroImage = Blank<Image> ("nitroImage");
		car.healthbar = Blank<Image> ("healthbar");
		car.speedometerNeedle = Blank<Image> ("speedometerNeedle");
		car.speedText = Blank<Text> ("speedText");
		car.skidound = Blank<AudioSource> ("skidound", null, false);
		car.hornSound = Blank<AudioSource> ("hornSound", null, false);
		car.brakeSound = new AudioClip ();
		car.crashSound = new AudioClip ();
		car.hitSound = new AudioClip ();
		car.leftSideHit = Clip ("leftSideHit");
		car.rightSideHit = Clip ("rightSideHit");
		car.caughtAnimation = Clip ("caughtAnimation");
		car.shockwaveEffect = Obj ("shockwaveEffect", null, 0, 0, 0, false);
		car.boostColorPanel = Obj ("boostColorPanel", null, 0, 0, 0, false);
		car.explosion = Obj ("explosion", null, 0, 0, 0, false);
		car.brokenglassImage = Obj ("brokenglassImage", null, 0, 0, 0, false);
		car.crashCamera = Obj ("crashCamera", null, 0, 0, 0, false);
		car.headlights = Obj ("headlights", null, 0, 0, 0, false);
		car.leftSkidMark = Obj ("leftSkidMark", null, 0, 0, 0, false);
		car.rightSkidMark = Obj ("rightSkidMark", null, 0, 0, 0, false);
		car.boostSkidmarks = Obj ("boostSkidmarks", null, 0, 0, 0, false);
		car.brakeEffect = Obj ("brakeEffect", null, 0, 0, 0, false);
		car.boostEffect = Obj ("boostEffect", null, 0, 0, 0, false);

		// The camera follows the car; shake and views work on the camera inside the rig.
		GameObject rig = Obj ("camera rig", null, 1.3f, 5, -8);
		rig.AddComponent<camFollow> ().target = player.transform;
		GameObject camera = Obj ("race camera", rig.transform);
		camera.AddComponent<Animation> ();
		race.shake = camera.AddComponent<cameraShake> ();
		cameraViews views = camera.AddComponent<cameraViews> ();
		views.normalView = Clip ("normalView");
		views.brakeView = Clip ("brakeView");
		views.boostView = Clip ("boostView");
		views.crashView = Clip ("crashView");
		car.camScript = camera.AddComponent<MotionBlur> ();
		car.camScript.enabled = false;
		car.cameraScipt = rig.GetComponent<camFollow> ();
		car.gameOverCam = views;

		frictionEffect friction = race.friction = player.AddComponent<frictionEffect> ();
		friction.carControlScript = car;
		friction.cameraShakeScript = race.shake;
		friction.frictionSound = new AudioClip ();
		friction.smokeEffect = Obj ("smokeEffect", null, 0, 0, 0, false);
		friction.Rightfriction = Obj ("Rightfriction", null, 0, 0, 0, false);
		friction.leftfriction = Obj ("leftfriction", null, 0, 0, 0, false);
		friction.dashBoardView = Obj ("dashBoardView");
		friction.dashBoardView.AddComponent<Animation> ();
		friction.dashboardShake = Clip ("dashboardShake");
		car.cameraShake = friction;

		carSoundsManager sounds = player.AddComponent<carSoundsManager> ();
		sounds.playerScript = car;
		sounds.engineSound = Blank<AudioSource> ("engineSound");
		sounds.bgMusic = Blank<AudioSource> ("bgMusic");
		sounds.policeCarSound = Blank<AudioSource> ("policeCarSound");
		sounds.timer = Blank<AudioSource> ("timer");
		sounds.skid = Blank<AudioSource> ("skid");
		sounds.startPoliceSound = Blank<AudioSource> ("startPoliceSound");

		desertTrack desert = player.AddComponent<desertTrack> ();
		desert.player = player.transform;
		desert.Track = track;
		desert.TimeFinishLine = Obj ("levelTrigger");
		Box (desert.TimeFinishLine, 12, 4, 1, true);

		// The level game's HUD and checkpoint.
		levelsManager levels = race.levels = player.AddComponent<levelsManager> ();
		levels.playerCarScript = car;
		levels.GUIScript = gui;
		car.levelsScript = levels;
		levels.checkPointGameObject = Obj ("checkPoint", null, 1.3f, 2.233f, 4000).transform;
		levels.timeLeftPanel = Obj ("timeLeftPanel", null, 0, 0, 0, false);
		levels.careerMapPanel = Obj ("careerMapPanel", null, 0, 0, 0, false);
		levels.overTakePanel = Obj ("overTakePanel", null, 0, 0, 0, false);
		levels.level4Panel = Obj ("level4Panel", null, 0, 0, 0, false);
		levels.timeOverText = Obj ("timeOverText", null, 0, 0, 0, false);
		levels.timerSound = Blank<AudioSource> ("timerSound", null, false);
		levels.timerImage = Blank<Animation> ("timerImage").transform;
		levels.timerImagelevel4 = Blank<Animation> ("timerImagelevel4").transform;
		levels.timerText = Blank<Text> ("timerText", levels.timeLeftPanel.transform);
		levels.level4Timer = Blank<Text> ("level4Timer", levels.level4Panel.transform);
		levels.CareerFG = Blank<Image> ("CareerFG", levels.careerMapPanel.transform);
		levels.carImage = Blank<Image> ("carImage", levels.careerMapPanel.transform);
		levels.CareerFG.fillAmount = 0;
		levels.red = Color.red;
		levels.white = Color.white;

		// One ramp ahead, on both the one-way and the two-way road.
		GameObject rampEnter = Obj ("rampEnter", null, 1.3f, 2.233f, 380);
		Box (rampEnter, 12, 3, 1, true);
		GameObject ramp = Obj ("ramp", null, 1.3f, 0, 400);
		foreach (string name in new[] { "target", "target2" }) {
			GameObject target = Obj (name, ramp.transform, 0, name == "target" ? 3.5f : 6.5f, name == "target" ? 0 : 20);
			target.tag = "rampTarget";
			Box (target, 3, 3, 1, true);
		}
		car.oneWayRamps = car.twoWaysRamps = new[] { ramp.transform };

		// Traffic: laneManager keeps one group. Oncoming cars are turned to face the player.
		laneManager lanes = Obj ("laneManager").AddComponent<laneManager> ();
		GameObject oneWay = Obj ("one way traffic");
		GameObject twoWay = Obj ("two way traffic");
		lanes.oneWayTraffic = new[] { oneWay };
		lanes.twoWayTraffic = new[] { twoWay };
		Traffic<TrafficControl> ("traffic car 1", oneWay, 1.3f + laneWidth, 40, 0);
		Traffic<TrafficControl> ("traffic car 2", oneWay, 1.3f - laneWidth, 100, 0);
		Traffic<TrafficControl> ("traffic car 3", oneWay, 1.3f, 900, 0);
		Traffic<TrafficControlTwoWay> ("oncoming car 1", twoWay, 1.3f - laneWidth, 300, 180);
		Traffic<TrafficControlTwoWay> ("oncoming car 2", twoWay, 1.3f, 900, 180);

		// The chase: the gangster to arrest in the level game, else the police behind the player.
		if (levelsMode) {
			gangsterControl control = Chaser<gangsterControl> ("gangster car", race, car, 150);
			GameObject gangster = control.gameObject;
			warningScript warning = race.gangsterWarning = gangster.AddComponent<warningScript> ();
			control.speed = 27.7f;
			control.warningScript = warning;
			warning.target = Obj ("caughtTarget", gangster.transform, -laneWidth / 2, 0, 8).transform;
			Box (warning.target.gameObject, 2, 2, 2, true);
			warning.player = player.transform;
			warning.playerCarScript = car;
			warning.policeCarScript = control;
			warning.child = gangster.transform.GetChild (0);
			warning.skid1 = Blank<ParticleEmitter> ("skid1", gangster.transform);
			warning.skid2 = Blank<ParticleEmitter> ("skid2", gangster.transform);
			warning.caughtEffect = Obj ("caughtEffect", null, 0, 0, 0, false);
			warning.warningSound = new AudioClip ();
			warning.warningAnim = Clip ("warningAnim");
			warning.warningText = WarningText ();
			warning.orange = new Color (1, 0.5f, 0, 1);
			car.target = warning.target;
		} else {
			policeCarControl control = Chaser<policeCarControl> ("police car", race, car, 25);
			GameObject policeCar = control.gameObject;
			policeCarChase chase = race.police = policeCar.AddComponent<policeCarChase> ();
			control.speed = 30;
			control.chaseScript = chase;
			chase.target = Obj ("caughtTarget", player.transform, -2, 0, 6).transform;
			Box (chase.target.gameObject, 2, 2, 2, true);
			chase.player = player.transform;
			chase.playerCarScript = car;
			chase.policeCarScript = control;
			chase.child = policeCar.transform.GetChild (0);
			chase.skid1 = Blank<ParticleEmitter> ("skid1", policeCar.transform);
			chase.skid2 = Blank<ParticleEmitter> ("skid2", policeCar.transform);
			chase.caughtEffect = Obj ("caughtEffect", null, 0, 0, 0, false);
			chase.warningSound = new AudioClip ();
			chase.warningAnim = Clip ("warningAnim");
			chase.leftCaught = Clip ("leftCaught");
			chase.rightCaught = Clip ("rightCaught");
			chase.warningText = WarningText ();
			chase.orange = new Color (1, 0.5f, 0, 1);
			car.target = chase.target;
		}

		// Level 7's intro: a rig drives through the start trigger into a barrier while the screen fades.
		if (level7) {
			GameObject introRig = Car ("intro rig", null, 1.3f, -80);
			Obj ("intro rig body", introRig.transform);
			introRig.AddComponent<AudioSource> ();
			startManagerLevel7 intro = race.intro = introRig.AddComponent<startManagerLevel7> ();
			intro.playerCar = player;
			intro.policeCar = Obj ("intro police car", null, 1.3f + laneWidth, 2.233f, -70);
			intro.camera = Obj ("intro camera", null, 1.3f, 5, -90);
			intro.camera.AddComponent<Animation> ();
			intro.camStart = Clip ("camStart4");
			intro.hitSound = new AudioClip ();
			intro.lightPanel = Obj ("lightPanel", null, 0, 0, 0, false);
			intro.fadeoutImage = Blank<Image> ("fadeoutImage", Obj ("fadePanel").transform);
			intro.fadeoutImage.color = new Color (0, 0, 0, 0);
			intro.shakeScript = race.shake;
			intro.camshake = friction;
			intro.barrier = Obj ("broken barrier", null, 1.3f, 2.233f, -40, false);
			Box (Obj ("start trigger", null, 1.3f, 2.233f, -60), 12, 3, 1, true);
			Box (Obj ("barrier", null, 1.3f, 2.233f, -40), 12, 3, 1);
		}
	}
}
