using UnityEngine;
using UnityEngine.UI;

public class GUIControl : MonoBehaviour {
	public float startDelay;
	public GameObject revivePanel,gameOverPanel,levelClearPanel;
	public Text rewardText,scoreText;

	void Start () {
		// The race starts once the start lights are over.
		Invoke ("startRaceFtn", startDelay);
	}
	void startRaceFtn () {
		translate.startGame = true;
	}
	public void reviveFtn () {
		revivePanel.SetActive (true);
	}
	public void gameOverFtn () {
		gameOverPanel.SetActive (true);
	}
	public void levelClearFtn () {
		levelClearPanel.SetActive (true);
		rewardText.text = "" + scoreScript.reward;
		scoreText.text = "" + scoreScript.score;
		PlayerPrefs.SetString ("level" + (PlayerPrefs.GetInt ("levels") + 1) + "Unlocked", "true");
		translate.gameMode = "LevelClear";
	}
}
