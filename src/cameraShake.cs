using UnityEngine;

public class cameraShake : MonoBehaviour {
	public float shakeAmount;
	public float shakeDuration;
	Vector3 restPosition;

	void Awake () {
		restPosition = transform.localPosition;
	}
	void Update () {
		if (shakeDuration > 0) {
			transform.localPosition = restPosition + Random.insideUnitSphere * shakeAmount;
			shakeDuration -= Time.deltaTime;
		} else {
			transform.localPosition = restPosition;
		}
	}
}
