using UnityEngine;

public class policeCarControl : MonoBehaviour {
	public float speed;
	public Transform player;
	public translate playerCarScript;
	public policeCarChase chaseScript;
	public Transform[] wheels;
	public bool stopRotate;

	void Update () {
		if (translate.startGame && !playerCarScript.isCaught) {
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
			warningCheckFtn ();
		}
		if (!stopRotate) {
			foreach (Transform wheel in wheels) {
				wheel.Rotate (200 * speed * Time.deltaTime, 0, 0);
			}
		}
	}
	protected virtual void warningCheckFtn () {
		if (transform.position.z > player.position.z) {
			chaseScript.showWarningFtn ();
		}
	}
}
