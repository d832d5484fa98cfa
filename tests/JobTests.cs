using UnityEngine;
using UnityStandIn;
using Xunit;

// One test for each thing the game offers, as the player sees it.
public class JobTests {
	[Fact]
	public void RaceStartsAfterTheLightsAndSpeedBuildsToMax () {
		Race race = Game.Race ("Levels", 3, false);
		translate car = race.car;
		// startGame is read through the type, so it is static and shared by the whole race; it
		// must be false at first and true once 3.1 s of game time have run.
		Assert.False (translate.startGame);
		Game.Run (3.1f);
		Assert.True (translate.startGame);
		float speed = car.speed_now, z = car.transform.position.z, wheel = car.wheelFL.localEulerAngles.x;
		Game.Run (2);
		// Two seconds add exactly 2 to the speed, so it climbs by 1 per second. The car must also
		// cover more than 2 × the old speed, and the front wheel must have turned.
		Assert.Equal (speed + 2, car.speed_now);
		Assert.True (car.transform.position.z > z + 2 * speed);
		Assert.NotEqual (wheel, car.wheelFL.localEulerAngles.x);
		Game.Run (20);
		Assert.Equal (car.max_speed, car.speed_now);
		// The camera must trail 8 units behind the car in z, checked to three decimals.
		Assert.Equal (-8, car.cameraScipt.transform.position.z - car.transform.position.z, 3);
		// The needle's z angle is max_speed × 4 − 144; for example, a max_speed of 40 would give
		// 160 − 144 = 16 degrees.
		Assert.Equal (car.max_speed * 4 - 144, car.speedometerNeedle.transform.localEulerAngles.z, 2);
		carSoundsManager sounds = car.GetComponent<carSoundsManager> ();
		Assert.True (sounds.engineSound.isPlaying);
		Assert.Equal (1.05f, sounds.engineSound.pitch);
	}

	[Fact]
	public void TiltSteersWithinTheRoad () {
		Race race = Game.Race ("Levels", 3, false);
		Game.Run (3.1f);
		Input.acceleration = new Vector3 (1, 0, 0);
		Game.Run (3);
		// Three seconds of full right tilt must bring the car to x = 3.861, and four seconds of
		// full left tilt then bring it to x = -1.25, both checked to three decimals.
		Assert.Equal (3.861f, race.car.transform.position.x, 3);
		Input.acceleration = new Vector3 (-1, 0, 0);
		Game.Run (4);
		Assert.Equal (-1.25f, race.car.transform.position.x, 3);
	}

	[Fact]
	public void BrakeHeldAndReleased () {
		Race race = Game.Race ("Levels", 3, false);
		translate car = race.car;
		Game.Run (25);
		// brakeFtn is called directly and must drop the speed to 28 at once and hold it there
		// while braking. After brakeEndFtn the speed climbs back at 1 per second, from 28 to 30 in
		// two seconds.
		car.brakeFtn ();
		Assert.Equal (28, car.speed_now);
		Assert.True (car.brakeLights.activeSelf);
		Assert.True (Camera (race).IsPlaying ("brakeView"));
		Game.Run (2);
		Assert.Equal (28, car.speed_now);
		car.brakeEndFtn ();
		Assert.False (car.brakeLights.activeSelf);
		Assert.True (Camera (race).IsPlaying ("normalView"));
		Game.Run (2);
		Assert.Equal (30, car.speed_now);
	}

	[Fact]
	public void BoostHeldAndReleased () {
		Race race = Game.Race ("Levels", 3, false);
		translate car = race.car;
		Game.Run (25);
		// After 1.2 s of boost the speed reads 53; once the boost is released, the speed must be
		// back at max_speed within three seconds.
		car.boostFtn ();
		Game.Run (1.2f);
		Assert.Equal (53, car.speed_now);
		Assert.True (Camera (race).IsPlaying ("boostView"));
		car.boostEndFtn ();
		Assert.True (Camera (race).IsPlaying ("normalView"));
		Game.Run (3);
		Assert.Equal (car.max_speed, car.speed_now);
	}

	[Fact]
	public void NitroDrainsTheBarAndEndsByItself () {
		Race race = Game.Race ("Levels", 3, false);
		translate car = race.car;
		Game.Run (10);
		// Nitro is fired after 10 s and never ended by the test. It must lift the speed to at
		// least nitroSpeed and drain the bar below 0.95 within half a second. By 7.5 s it must
		// have switched itself off, with the bar at or under 0.0899.
		car.nitroFtn ();
		Game.Run (0.5f);
		Assert.True (car.speed_now >= car.nitroSpeed);
		Assert.True (car.camScript.enabled);
		Assert.True (car.boostEffect.activeSelf);
		Assert.True (car.nitroImage.fillAmount < 0.95f);
		Game.Run (7);
		Assert.False (car.applyingNitro);
		Assert.True (car.nitroImage.fillAmount <= 0.0899f);
		Assert.False (car.camScript.enabled);
		Assert.False (car.boostEffect.activeSelf);
	}

	[Fact]
	public void HornMovesTheCarAheadOutOfTheLane () {
		Race race = Game.Race ("Levels", 3);
		Game.Run (3.1f);
		GameObject ahead = Game.Traffic ("traffic car 3");
		// The car ahead sits at x = 1.3, 30 units in front. After one second with the headlights
		// on, it must have moved exactly one laneWidth to the right and stopped checking for lane
		// changes, with no crash.
		Game.Place (ahead, 1.3f, race.car.transform.position.z + 30);
		race.car.headlightFtn ();
		Assert.True (race.car.headlights.activeSelf);
		Game.Run (1);
		Assert.Equal (1.3f + Scenes.laneWidth, ahead.transform.position.x, 3);
		Assert.False (ahead.GetComponent<TrafficControl> ().checkForLaneChange);
		Assert.False (race.car.isDead);

		// The Chase scene repeats the check with an oncoming car 45 units ahead, which must move
		// over within half a second.
		race = Game.Race ("Chase");
		Game.Run (3.1f);
		GameObject oncoming = Game.Traffic ("oncoming car 1");
		Game.Place (oncoming, 1.3f, race.car.transform.position.z + 45);
		race.car.headlightFtn ();
		Game.Run (0.5f);
		Assert.Equal (1.3f + Scenes.laneWidth, oncoming.transform.position.x, 3);
		race.car.headlightOffFtn ();
		Assert.False (race.car.headlights.activeSelf);
	}

	[Fact]
	public void RampJumpAndLanding () {
		Race race = Game.Race ("Levels", 3, false);
		translate car = race.car;
		// The ramp is reached by driving alone within 30 s. The second wait records the highest y
		// until the landing shockwave shows; that height must be above 6, and the car must sit at
		// y = 2.233 at that moment.
		Assert.True (Game.Until (() => car.AirTimeStarted, 30));
		float height = 0;
		Assert.True (Game.Until (() => {
			height = System.Math.Max (height, car.transform.position.y);
			return car.shockwaveEffect.activeSelf;
		}, 5));
		Assert.True (height > 6);
		Assert.Equal (2.233f, car.transform.position.y);
		Assert.False (translate.rampStarted);
		Assert.True (race.shake.enabled);
		Game.Run (1);
		Assert.False (car.shockwaveEffect.activeSelf);
	}

	[Fact]
	public void SideHitSlidesALaneAndCostsHealth () {
		Race race = Game.Race ("Levels", 3);
		translate car = race.car;
		Game.Run (3.1f);
		// A traffic car at x = 2.8, level with the player, strikes from the right. It must play
		// rightSideHit and leave the health bar at 0.9.
		Game.Place (Game.Traffic ("traffic car 1"), 2.8f, car.transform.position.z);
		Game.Run (0.1f);
		Assert.True (car.animation.IsPlaying ("rightSideHit"));
		Assert.Equal (0.9f, car.healthbar.fillAmount, 3);
		Game.Run (3);
		// The hit pushes the player from x = 1.3 one laneWidth to the left, checked to one
		// decimal. MoveAfterHit must then be false, and x must not change over the next two
		// seconds.
		Assert.Equal (1.3f - Scenes.laneWidth, car.transform.position.x, 1);
		Assert.False (car.MoveAfterHit);
		float lane = car.transform.position.x;
		Game.Run (2);
		Assert.Equal (lane, car.transform.position.x);
		Assert.False (car.isDead);
	}

	[Fact]
	public void CrashIntoACarEndsInTheReviveOffer () {
		Race race = Game.Race ("Levels", 3);
		translate car = race.car;
		Game.Run (3.1f);
		// A car 5 units ahead in the player's lane kills the player within half a second, shown by
		// either the explosion or the crash camera. The revive offer must follow 1.3 s later.
		Game.Place (Game.Traffic ("traffic car 3"), 1.3f, car.transform.position.z + 5);
		Game.Run (0.5f);
		Assert.True (car.isDead);
		Assert.True (car.brokenglassImage.activeSelf);
		Assert.True (car.explosion.activeSelf || Camera (race).IsPlaying ("crashView"));
		Game.Run (1.3f);
		Assert.True (race.gui.revivePanel.activeSelf);
	}

	[Fact]
	public void ReviveOrGiveUp () {
		Race race = Game.Race ("Levels", 3);
		translate car = race.car;
		Game.Run (3.1f);
		// Boost and nitro stay on through the crash, so the revive is seen to clear the boost
		// effect and the camera script that nitro enables.
		car.boostFtn ();
		car.nitroFtn ();
		Game.Place (Game.Traffic ("traffic car 3"), 1.3f, car.transform.position.z + 5);
		Game.Run (2);
		race.reviveFtn ();
		Assert.False (race.gui.revivePanel.activeSelf);
		Assert.Equal ("Play", translate.gameMode);
		Assert.False (car.isDead);
		Assert.False (car.brokenglassImage.activeSelf);
		Assert.False (car.boostEffect.activeSelf);
		Assert.False (car.camScript.enabled);
		float z = car.transform.position.z, nitro = car.nitroImage.fillAmount;
		Game.Run (1);
		// After reviving, the car must cover more than 15 units in the first second and reach
		// translateSpeed + 3 by 2.5 s, while the nitro bar keeps its value from the revive.
		Assert.True (car.transform.position.z > z + 15);
		Game.Run (1.5f);
		Assert.Equal (car.translateSpeed + 3, car.speed_now);
		Assert.Equal (nitro, car.nitroImage.fillAmount);

		// A second crash in the car's current lane must bring the offer back. Giving up then shows
		// the game over panel and sets gameMode to GameOver.
		Game.Place (Game.Traffic ("traffic car 2"), car.transform.position.x, car.transform.position.z + 5);
		Game.Run (2);
		Assert.True (race.gui.revivePanel.activeSelf);
		race.giveUpFtn ();
		Assert.True (race.gui.gameOverPanel.activeSelf);
		Assert.Equal ("GameOver", translate.gameMode);
	}

	[Fact]
	public void WallScrapeSparksSmokeAndShake () {
		Race race = Game.Race ("Levels", 3, false);
		translate car = race.car;
		Game.Run (10);
		Input.acceleration = new Vector3 (1, 0, 0);
		float speed = 0;
		// Each poll stores the speed until the right-side sparks show, so speed holds the last
		// reading before the scrape; the scrape must cost exactly 3 at that moment.
		Assert.True (Game.Until (() => {
			if (race.friction.Rightfriction.activeSelf)
				return true;
			speed = car.speed_now;
			return false;
		}, 3));
		Assert.Equal (speed - 3, car.speed_now);
		Assert.False (race.friction.leftfriction.activeSelf);
		Assert.True (race.friction.smokeEffect.activeSelf);
		Assert.True (race.friction.dashBoardView.animation.IsPlaying ("dashboardShake"));
		// The scrape must enable the shake script and move the camera off its rest point within
		// 0.1 s. Half a second later the sparks and the shake must be off again.
		Assert.True (race.shake.enabled);
		Game.Run (0.1f);
		Assert.True (race.shake.transform.localPosition.sqrMagnitude > 0);
		Game.Run (0.5f);
		Assert.False (race.friction.Rightfriction.activeSelf);
		Assert.False (race.shake.enabled);
		Input.acceleration = new Vector3 (-1, 0, 0);
		Assert.True (Game.Until (() => race.friction.leftfriction.activeSelf, 3));
		Assert.False (race.friction.Rightfriction.activeSelf);
	}

	[Fact]
	public void CarChoiceKeepsTheSavedCar () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("selectedCar", "blue");
		Race race = Scenes.LoadRace ();
		GameObject chosen = race.car.GetComponent<carSwitchScript> ().playerCar;
		Assert.Equal ("blue car", chosen.name);
		Assert.True (chosen.activeSelf);
		// Only the saved car is kept: the orange model and the red brake lights must be gone
		// rather than hidden, so FindChild returns null for them.
		Assert.Null (race.car.childPlayer.FindChild ("orange car"));
		Assert.True (race.car.brakeLights.transform.FindChild ("blue brake lights").gameObject.activeSelf);
		Assert.Null (race.car.brakeLights.transform.FindChild ("red brake lights"));
	}

	[Fact]
	public void OneOrTwoWayTraffic () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("Way", "oneWay");
		Scenes.LoadRace ();
		Assert.NotNull (Game.Traffic ("traffic car 1"));
		Assert.Null (Game.Traffic ("oncoming car 1"));
		PlayerPrefs.SetString ("Way", "twoWay");
		Scenes.LoadRace ();
		Assert.Null (Game.Traffic ("traffic car 1"));
		Assert.NotNull (Game.Traffic ("oncoming car 1"));
		// Way still holds twoWay here; Levels mode must store oneWay over it and spawn
		// same-direction traffic.
		PlayerPrefs.SetString ("Mode", "Levels");
		Scenes.LoadRace ();
		Assert.Equal ("oneWay", PlayerPrefs.GetString ("Way"));
		Assert.NotNull (Game.Traffic ("traffic car 1"));
	}

	[Fact]
	public void RoadSectionsLeapfrogAhead () {
		Race race = Game.Race ("Levels", 3, false);
		desertTrack track = race.car.GetComponent<desertTrack> ();
		Assert.True (Game.Until (() => race.car.transform.position.z > 145, 20));
		// Passing z = 145 must move the first road section to z = 381.28, and passing 335 must
		// move the second to 571.92. The thresholds are 190 apart and the positions 190.64,
		// checked to two decimals.
		Assert.Equal (381.28f, track.Track[0].transform.position.z, 2);
		Assert.True (Game.Until (() => race.car.transform.position.z > 335, 20));
		Assert.Equal (571.92f, track.Track[1].transform.position.z, 2);
	}

	[Fact]
	public void SoundAndMusicVolumesFromTheSettings () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetFloat ("soundValue", 0.4f);
		PlayerPrefs.SetFloat ("musicValue", 0.7f);
		Race race = Scenes.LoadRace ();
		carSoundsManager sounds = race.car.GetComponent<carSoundsManager> ();
		// soundValue sets the engine and the car's own AudioSource, and musicValue sets the
		// background music. The skid sound must start silent whatever the settings.
		Assert.Equal (0.4f, sounds.engineSound.volume);
		Assert.Equal (0.4f, race.car.audio.volume);
		Assert.Equal (0.7f, sounds.bgMusic.volume);
		Assert.Equal (0, sounds.skid.volume);
		Assert.True (sounds.startPoliceSound.isPlaying);
	}

	[Fact]
	public void TimedLevelRunsOutAndReviveGivesMoreTime () {
		Race race = Game.Race ("Levels", 2, false);
		levelsManager levels = race.levels;
		Assert.True (levels.timeLeftPanel.activeSelf);
		Game.Run (4.1f);
		// Level 2 must show 01 : 28 after 4.1 s. Exactly 81 s later it must show 00 : 07 (88 −
		// 81), in red, with the timer animation playing.
		Assert.Equal ("01 : 28", levels.timerText.text);
		Assert.Equal (Color.white, levels.timerText.color);
		Game.Run (81);
		Assert.Equal ("00 : 07", levels.timerText.text);
		Assert.Equal (Color.red, levels.timerText.color);
		Assert.True (levels.timerImage.animation.IsPlaying ("timerImageAnimation"));
		// Running past zero must show the time-over text and apply the brake, with the revive
		// offer a second later. Reviving must leave 10 to 19 seconds, since the text starts with
		// 00 : 1.
		Game.Run (8.2f);
		Assert.True (levels.timeOverText.activeSelf);
		Assert.True (race.car.applyingBrake);
		Game.Run (1);
		Assert.True (race.gui.revivePanel.activeSelf);
		race.reviveFtn ();
		Game.Run (1.1f);
		Assert.StartsWith ("00 : 1", levels.timerText.text);
		Assert.False (levels.timeOverText.activeSelf);
	}

	[Fact]
	public void PassingTheCheckpointWithoutAnArrestIsGameOver () {
		Race race = Game.Race ("Levels", 3, false);
		levelsManager levels = race.levels;
		Assert.Equal (4000, levels.checkPointGameObject.position.z);
		Assert.True (levels.careerMapPanel.activeSelf);
		Game.Run (30);
		Assert.InRange (levels.CareerFG.fillAmount, 0.2f, 0.3f);
		// The car icon's x is the CareerFG fill × 540 − 280: an empty bar puts it at −280 and a
		// full bar at 260. After 30 s the fill must lie between 0.2 and 0.3.
		Assert.Equal (levels.CareerFG.fillAmount * 540 - 280, levels.carImage.transform.localPosition.x, 2);
		// The checkpoint at z = 4000 is passed without an arrest. The game over panel must come
		// within 120 s, with no level clear and no unlock of level 4.
		Assert.True (Game.Until (() => race.gui.gameOverPanel.activeSelf, 120));
		Assert.True (race.car.transform.position.z > 4000);
		Assert.False (race.gui.levelClearPanel.activeSelf);
		Assert.False (PlayerPrefs.HasKey ("level4Unlocked"));
	}

	[Fact]
	public void GangsterArrestClearsTheLevel () {
		Race race = Game.Race ("Levels", 3, false);
		// After Game.PullAlongside the test expects the following in order: the warning PULL
		// OVER!!! 5, then the arrest text, then the level clear panel with a reward of 3000 and
		// level4Unlocked stored as the string true.
		Game.PullAlongside (race);
		Assert.True (Game.Until (() => race.gangsterWarning.warningText.gameObject.activeSelf, 2));
		Assert.Equal ("PULL OVER!!! 5", race.gangsterWarning.warningText.text);
		Assert.True (Game.Until (() => race.car.isCaught, 5));
		Assert.Equal ("Gangster Got Arrested!!", race.gangsterWarning.warningText.text);
		Assert.True (Game.Until (() => race.gui.levelClearPanel.activeSelf, 5));
		Assert.Equal ("3000", race.gui.rewardText.text);
		Assert.Equal ("true", PlayerPrefs.GetString ("level4Unlocked"));
		Assert.True (race.car.stopAfterCaught);
	}

	[Fact]
	public void Level6PaysWithAFullHealthBar () {
		Race race = Game.Race ("Levels", 6, false);
		Game.PullAlongside (race);
		Assert.True (Game.Until (() => race.gui.levelClearPanel.activeSelf, 15));
		// Level 6 must pay 6000, as level 3 paid 3000.
		Assert.Equal ("6000", race.gui.rewardText.text);
	}

	[Fact]
	public void Level7Intro () {
		Race race = Game.Race ("Levels", 7);
		startManagerLevel7 intro = race.intro;
		// The intro runs on game time. camStart4 plays at 2 s. By 4.6 s the barrier must be up,
		// the intro camera, police car and fade image's parent must be off, and the car must be
		// past z = 15. The light panel must show by 6.1 s and the race must start by 9.1 s.
		Game.Run (2);
		Assert.True (intro.camera.animation.IsPlaying ("camStart4"));
		Game.Run (2.6f);
		Assert.True (intro.barrier.activeSelf);
		Assert.False (intro.camera.activeSelf);
		Assert.False (intro.policeCar.activeSelf);
		Assert.False (intro.fadeoutImage.transform.parent.gameObject.activeSelf);
		Assert.True (race.car.transform.position.z > 15);
		Game.Run (1.5f);
		Assert.True (intro.lightPanel.activeSelf);
		Assert.False (translate.startGame);
		Game.Run (3);
		Assert.True (translate.startGame);
	}

	[Fact]
	public void PoliceChaseArrestsAndGettingAheadCancels () {
		Race race = Game.Race ("Chase", 0, false);
		// In Chase level 0 the police warning must appear within 5 s. Nitro must clear it within 3
		// s, leaving the text SPEED UP!!! 5. Braking after nitro ends must bring the warning back
		// within 40 s.
		Assert.True (Game.Until (() => race.police.warningText.gameObject.activeSelf, 5));
		race.car.nitroFtn ();
		Assert.True (Game.Until (() => !race.police.warningText.gameObject.activeSelf, 3));
		Assert.Equal ("SPEED UP!!! 5", race.police.warningText.text);
		race.car.nitroEndFtn ();
		race.car.brakeFtn ();
		Assert.True (Game.Until (() => race.police.warningText.gameObject.activeSelf, 40));

		// A fresh Chase race with no input must end in an arrest within 15 s. After the stop, the
		// player must face 60 degrees in y and the police child 300, the same angle mirrored (360
		// − 60), both checked to whole degrees.
		race = Game.Race ("Chase");
		Assert.True (Game.Until (() => race.car.isCaught, 15));
		Assert.Equal ("You Got Arrested!!", race.police.warningText.text);
		Assert.True (Game.Until (() => race.car.stopAfterCaught, 5));
		Assert.Equal (60, race.car.transform.localEulerAngles.y, 0);
		Assert.Equal (300, race.police.child.localEulerAngles.y, 0);
	}

	[Fact]
	public void LevelSelectShowsLocksAndStars () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetString ("level2Unlocked", "true");
		Menu menu = Scenes.LoadMenu ();
		// levels is indexed from 0, so index 1 is level 2. With only level2Unlocked saved, level 1
		// must show the cleared star, level 2 the uncleared star and no lock, and level 3 a lock
		// with its button image disabled.
		Assert.Equal ("cleared", menu.levels[0].star.sprite.name);
		Assert.Equal ("uncleared", menu.levels[1].star.sprite.name);
		Assert.False (menu.levels[1].lockImage.activeSelf);
		Assert.True (menu.levels[2].lockImage.activeSelf);
		Assert.False (menu.levels[2].GetComponent<UnityEngine.UI.Image> ().enabled);
	}

	[Fact]
	public void MenuSoundsAtFullVolumeUntilSaved () {
		PlayerPrefs.DeleteAll ();
		// With no saved soundValue the menu sounds play at volume 1; a saved 0.3 is used on the
		// next load.
		Assert.Equal (1, Scenes.LoadMenu ().sounds.police.audio.volume);
		PlayerPrefs.SetFloat ("soundValue", 0.3f);
		Assert.Equal (0.3f, Scenes.LoadMenu ().sounds.whiteCar.audio.volume);
	}

	[Fact]
	public void CloudDriftsRightThenLeft () {
		Menu menu = Scenes.LoadMenu ();
		float x = menu.cloud.position.x;
		Game.Run (10);
		// Checked to whole units: the cloud must be 40 to the right after 10 s and 120 after 40 s
		// in all. The last 30 s therefore add only 80, so the drift is not a steady 4 units per
		// second.
		Assert.Equal (x + 40, menu.cloud.position.x, 0);
		Game.Run (30);
		Assert.Equal (x + 120, menu.cloud.position.x, 0);
	}

	[Fact]
	public void PushNotificationFlagsAreDistinctBits () {
		// Badge combined with Sound must not contain the Alert bit, so these push notification
		// types each hold a bit of their own.
		Assert.False ((AdColony.PubServicesPushNotificationType.Badge | AdColony.PubServicesPushNotificationType.Sound).HasFlag (AdColony.PubServicesPushNotificationType.Alert));
	}

	/// <summary>
	/// The race's shake object carries the camera animations, so the brake, boost, crash and normal
	/// views are read from it.
	/// </summary>
	static Animation Camera (Race race) {
		return race.shake.animation;
	}
}
