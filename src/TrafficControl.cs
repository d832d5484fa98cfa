using UnityEngine;

public class TrafficControl : MonoBehaviour {
	public float speed,laneWidth,laneChangeSpeed;
	public bool checkForLaneChange;
	bool changingLane;
	float laneX;

	void Update () {
		if (translate.startGame) {
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
		if (checkForLaneChange) {
			// Moves to the neighbouring lane on the right while it is still on the road, else left.
			if (!changingLane) {
				changingLane = true;
				laneX = transform.position.x + laneWidth <= 3.861f ? transform.position.x + laneWidth : transform.position.x - laneWidth;
			}
			transform.position = new Vector3 (Mathf.MoveTowards (transform.position.x, laneX, laneChangeSpeed * Time.deltaTime), transform.position.y, transform.position.z);
			if (transform.position.x == laneX) {
				changingLane = false;
				checkForLaneChange = false;
			}
		}
	}
	void OnCollisionEnter (Collision col) {
		if (!col.transform.tag.Equals ("Player"))
			return;
		translate player = col.gameObject.GetComponent<translate> ();
		Vector3 size = GetComponent<BoxCollider> ().size + col.gameObject.GetComponent<BoxCollider> ().size;
		float dx = col.transform.position.x - transform.position.x;
		float dz = col.transform.position.z - transform.position.z;
		// Contact on the sides pushes the player one lane away; contact on the nose or tail is a crash.
		if (Mathf.Abs (dx) / size.x > Mathf.Abs (dz) / size.z) {
			player.UpdatedxPosition = Mathf.Clamp (col.transform.position.x + (dx > 0 ? laneWidth : -laneWidth), -1.25f, 3.861f);
			player.moveRight = dx > 0;
			player.moveLeft = dx < 0;
			player.MoveAfterHit = true;
			if (dx > 0) {
				player.leftSideAnimate ();
			} else {
				player.rightSideAnimate ();
			}
			player.HitFtn ();
			player.healthbar.fillAmount -= player.healthPerHit;
		} else {
			player.crashFtn ();
		}
	}
}
