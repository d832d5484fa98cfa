using UnityEngine;

public class scoreScript : MonoBehaviour {
	public static int score;
	public static int reward;
}
