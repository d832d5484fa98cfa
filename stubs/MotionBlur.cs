// Stand-in for Unity's standard MotionBlur image effect: the game only turns it on and off.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
}
