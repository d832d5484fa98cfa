using System;
using System.Globalization;
using UnityEngine;
using UnityStandIn;

// The start program: does the engine's part for the game's scripts. It reads one command a line, builds
// the menu or the race scene, passes on the phone's tilt and the button presses, and runs the frames.
public static class Program {
	const string usage = "usage: pref int|float|string KEY VALUE | menu | race | tilt X | press|release brake|boost|nitro|horn | revive | giveup | wait S | quit";
	static Race race;
	static Menu menu;

	public static void Main () {
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				return;
			if (!Command (words))
				Console.WriteLine (usage);
		}
	}

	static bool Number (string[] words, int index, out float value) {
		value = 0;
		return words.Length > index && float.TryParse (words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static bool Command (string[] words) {
		float value;
		switch (words[0]) {
		case "pref":
			if (words.Length != 4)
				return false;
			if (words[1] == "string")
				PlayerPrefs.SetString (words[2], words[3]);
			else if (words[1] == "int" && Number (words, 3, out value))
				PlayerPrefs.SetInt (words[2], (int)value);
			else if (words[1] == "float" && Number (words, 3, out value))
				PlayerPrefs.SetFloat (words[2], value);
			else
				return false;
			return true;
		case "menu":
			race = null;
			menu = Scenes.LoadMenu ();
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "menu sounds at volume {0:F2}", menu.sounds.police.audio.volume));
			foreach (levelPreferences level in menu.levels)
				Console.WriteLine (level.name + ": " + (level.lockImage.activeSelf ? "locked" : "unlocked, star " + level.star.sprite.name));
			return true;
		case "race":
			menu = null;
			race = Scenes.LoadRace ();
			GameObject chosen = race.car.GetComponent<carSwitchScript> ().playerCar;
			carSoundsManager sounds = race.car.GetComponent<carSoundsManager> ();
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0}, {1}, sound volume {2:F2}, music volume {3:F2}",
				chosen == null ? "no car chosen" : chosen.name, Array.Exists (GameObject.FindGameObjectsWithTag ("cars"), c => c.transform.parent.name.Contains ("two way")) ? "two-way traffic" : "one-way traffic",
				sounds.engineSound.volume, sounds.bgMusic.volume));
			Console.WriteLine (Status ());
			return true;
		case "tilt":
			if (!Number (words, 1, out value))
				return false;
			Input.acceleration = new Vector3 (value, 0, 0);
			return true;
		case "press":
		case "release":
			return words.Length == 2 && Button (words[0] == "press", words[1]);
		case "revive":
		case "giveup":
			if (race == null || !race.gui.revivePanel.activeSelf) {
				Console.WriteLine ("no revive offer on the screen");
				return true;
			}
			if (words[0] == "revive")
				race.reviveFtn ();
			else
				race.giveUpFtn ();
			return true;
		case "wait":
			if (!Number (words, 1, out value))
				return false;
			for (; value > 0; value -= 1) {
				Host.Run (Math.Min (value, 1));
				Console.WriteLine (Status ());
			}
			return true;
		}
		return false;
	}

	static bool Button (bool press, string name) {
		if (race == null) {
			Console.WriteLine ("the buttons are in the race");
			return true;
		}
		translate car = race.car;
		switch (name) {
		case "brake":
			if (press) car.brakeFtn (); else car.brakeEndFtn ();
			return true;
		case "boost":
			if (press) car.boostFtn (); else car.boostEndFtn ();
			return true;
		case "nitro":
			if (press) car.nitroFtn (); else car.nitroEndFtn ();
			return true;
		case "horn":
			if (press) car.headlightFtn (); else car.headlightOffFtn ();
			return true;
		}
		return false;
	}

	// What the screen shows: the HUD, the visible effects and the open panels.
	static string Status () {
		string time = string.Format (CultureInfo.InvariantCulture, "t={0:F1}", Time.time);
		if (menu != null)
			return string.Format (CultureInfo.InvariantCulture, "{0} cloud x {1:F1}", time, menu.cloud.position.x);
		if (race == null)
			return time;
		translate car = race.car;
		levelsManager levels = race.levels;
		string status = string.Format (CultureInfo.InvariantCulture, "{0} speed {1:F0} x {2:F2} z {3:F1} health {4:F2} nitro {5:F2}",
			time, car.speed_now, car.transform.position.x, car.transform.position.z, car.healthbar.fillAmount, car.nitroImage.fillAmount);
		if (car.transform.position.y > 2.3f)
			status += string.Format (CultureInfo.InvariantCulture, " height {0:F1}", car.transform.position.y);
		if (!translate.startGame && translate.gameMode == "Play")
			status += " | waiting for the start";
		if (levels.timeLeftPanel.activeSelf)
			status += " | timer " + levels.timerText.text + (levels.timerText.color.Equals (levels.red) ? " (red)" : "");
		if (levels.careerMapPanel.activeSelf)
			status += string.Format (CultureInfo.InvariantCulture, " | progress {0:F2}", levels.CareerFG.fillAmount);
		status += string.Format (CultureInfo.InvariantCulture, " | {0} at {1:+0.0;-0.0}", race.chaser.name, race.chaser.position.z - car.transform.position.z);
		GameObject next = null;
		foreach (GameObject other in GameObject.FindGameObjectsWithTag ("cars"))
			if (other.transform.position.z > car.transform.position.z && (next == null || other.transform.position.z < next.transform.position.z))
				next = other;
		if (next != null)
			status += string.Format (CultureInfo.InvariantCulture, " | next car at +{0:F1} x {1:F2}", next.transform.position.z - car.transform.position.z, next.transform.position.x);
		desertTrack road = car.GetComponent<desertTrack> ();
		status += string.Format (CultureInfo.InvariantCulture, " | road to z {0:F0}", System.Math.Max (road.Track[0].transform.position.z, road.Track[1].transform.position.z) + 95.32f);
		UnityEngine.UI.Text warning = race.gangsterWarning != null ? race.gangsterWarning.warningText : race.police.warningText;
		if (warning.gameObject.activeSelf)
			status += " | " + warning.text;
		string effects = "";
		foreach (GameObject effect in new[] { car.brakeLights, car.brakeEffect, car.boostEffect, car.boostColorPanel, car.headlights, car.shockwaveEffect,
			car.explosion, car.brokenglassImage, race.friction.Rightfriction, race.friction.leftfriction, race.friction.smokeEffect, levels.timeOverText })
			if (effect.activeSelf)
				effects += " " + effect.name;
		if (race.shake.enabled && race.shake.shakeDuration > 0)
			effects += " cameraShake";
		if (race.intro != null && race.intro.lightPanel.activeSelf)
			effects += " lightPanel";
		if (race.intro != null && race.intro.fadeoutImage.transform.parent.gameObject.activeSelf)
			effects += string.Format (CultureInfo.InvariantCulture, " intro (fade {0:F1})", race.intro.fadeoutImage.color.a);
		foreach (string view in new[] { "brakeView", "boostView", "crashView" })
			if (race.shake.animation.IsPlaying (view))
				effects += " " + view;
		if (effects != "")
			status += " | shows" + effects;
		foreach (GameObject panel in new[] { race.gui.revivePanel, race.gui.gameOverPanel, race.gui.levelClearPanel })
			if (panel.activeSelf)
				status += " | " + panel.name;
		if (race.gui.levelClearPanel.activeSelf)
			status += " reward " + race.gui.rewardText.text + " score " + race.gui.scoreText.text;
		return status;
	}
}
