using UnityEngine;

public class gangsterControl : policeCarControl {
	public warningScript warningScript;

	protected override void warningCheckFtn () {
		if (transform.position.z <= player.position.z && transform.position.z >= player.position.z - 2) {
			warningScript.showWarningFtn ();
		}
	}
}
