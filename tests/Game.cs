using System;
using UnityEngine;
using UnityStandIn;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game {
	public static Race Race (string mode, int level = 0, bool traffic = true) {
		PlayerPrefs.DeleteAll ();
		Input.acceleration = Vector3.zero;
		scoreScript.score = 0;
		PlayerPrefs.SetString ("Mode", mode);
		PlayerPrefs.SetInt ("levels", level);
		Race race = Scenes.LoadRace ();
		if (!traffic)
			foreach (GameObject car in GameObject.FindGameObjectsWithTag ("cars"))
				UnityEngine.Object.Destroy (car);
		return race;
	}

	public static void Run (float seconds) {
		Host.Run (seconds);
	}

	// Runs frame by frame until done, for at most the given seconds of game time.
	public static bool Until (Func<bool> done, float seconds) {
		for (float t = 0; t < seconds; t += Host.frameTime) {
			if (done ())
				return true;
			Host.Frame ();
		}
		return done ();
	}

	public static GameObject Traffic (string name) {
		return Array.Find (GameObject.FindGameObjectsWithTag ("cars"), c => c.name == name);
	}

	public static void Place (GameObject o, float x, float z) {
		o.transform.position = new Vector3 (x, o.transform.position.y, z);
	}

	// Drives up to the gangster and brakes alongside it, as a player would.
	public static void PullAlongside (Race race) {
		Assert.True (Until (() => race.chaser.position.z - race.car.transform.position.z < 0.5f, 60));
		race.car.brakeFtn ();
	}
}
