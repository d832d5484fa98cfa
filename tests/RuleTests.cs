/*
 * Drives whole races from xUnit to check level rewards, game over on a damaged car, the nitro
 * cutoff, the braking floor, the gangster countdown and revive. Each test starts a fresh race with
 * Game.Race, changes car state, calls its handlers directly, and then runs the game with Game.Run
 * or polls with Game.Until before asserting. Rewards and score are read from the shared
 * scoreScript fields.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests {
	[Fact]
	public void EachLevelPaysItsRewardOnce () {
		int[] rewards = { 1000, 2000, 3000, 4000, 5000, 6000, 7000, 7500 };
		for (int level = 1; level <= 8; level++) {
			Race race = Game.Race ("Levels", level);
			race.car.isCaught = true;
			// Both calls must leave reward and score at the level's single amount, so a repeated
			// trigger adds nothing. For example, level 3 must show 3000 and not 6000.
			race.levels.levelTriggerFtn ();
			race.levels.levelTriggerFtn ();
			Assert.Equal (rewards[level - 1], scoreScript.reward);
			Assert.Equal (rewards[level - 1], scoreScript.score);
			Assert.True (race.gui.levelClearPanel.activeSelf);
		}
	}

	[Fact]
	public void Level6WithADamagedCarIsGameOver () {
		Race race = Game.Race ("Levels", 6);
		race.car.healthbar.fillAmount = 0.9f;
		race.car.isCaught = true;
		race.levels.levelTriggerFtn ();
		// On level 6 a health of 0.9 must end in game over rather than a clear, and the score must
		// stay at 0.
		Game.Run (1.3f);
		Assert.Equal (0, scoreScript.score);
		Assert.False (race.gui.levelClearPanel.activeSelf);
		Assert.True (race.gui.gameOverPanel.activeSelf);
	}

	[Fact]
	public void NitroNeedsMoreThanTheCutoff () {
		Race race = Game.Race ("Levels", 3, false);
		Game.Run (3.1f);
		race.car.nitroImage.fillAmount = 0.0899f;
		race.car.nitroFtn ();
		Assert.False (race.car.applyingNitro);
		// A fill of 0.0899 is below the cutoff, but 0.1 starts nitro. After 0.1 s nitro stops and
		// the "nitros" pref must read 0.
		race.car.nitroImage.fillAmount = 0.1f;
		race.car.nitroFtn ();
		Assert.True (race.car.applyingNitro);
		Game.Run (0.1f);
		Assert.False (race.car.applyingNitro);
		Assert.Equal (0, PlayerPrefs.GetInt ("nitros"));
	}

	[Fact]
	public void BrakingNeverGoesBelowTheStartSpeedPlus8 () {
		Race race = Game.Race ("Levels", 3, false);
		Game.Run (3.1f);
		float speed = race.car.speed_now;
		Assert.True (speed < race.car.translateSpeed + 8);
		race.car.brakeFtn ();
		// Two seconds of braking must leave the speed from the start unchanged.
		Game.Run (2);
		Assert.Equal (speed, race.car.speed_now);
	}

	[Fact]
	public void GangsterCountdownResetsWhenThePlayerPullsAway () {
		Race race = Game.Race ("Levels", 4, false);
		Game.PullAlongside (race);
		Assert.True (Game.Until (() => race.gangsterWarning.warningText.gameObject.activeSelf, 2));
		// Pulling away must hide the warning and reset its text to the 5 count. Braking again must
		// bring the warning back within 30 s.
		race.car.brakeEndFtn ();
		race.car.boostFtn ();
		Assert.True (Game.Until (() => !race.gangsterWarning.warningText.gameObject.activeSelf, 3));
		Assert.Equal ("PULL OVER!!! 5", race.gangsterWarning.warningText.text);
		Game.Run (5);
		Assert.False (race.car.isCaught);
		race.car.boostEndFtn ();
		race.car.brakeFtn ();
		Assert.True (Game.Until (() => race.gangsterWarning.warningText.gameObject.activeSelf, 30));
	}

	[Fact]
	public void OnlyTimedLevelsReviveTheTimer () {
		Race race = Game.Race ("Levels", 3);
		race.car.isCaught = true;
		race.levels.revive ();
		Assert.True (race.car.isCaught);
		race = Game.Race ("Levels", 6);
		race.car.isCaught = true;
		// Revive left level 3 caught but must release the car on level 6.
		race.levels.revive ();
		Assert.False (race.car.isCaught);
	}
}
