using UnityEngine;

public class cameraViews : MonoBehaviour {
	public AnimationClip normalView,brakeView,boostView,crashView;

	public void reviveCamera () {
		showView (normalView);
	}
	public void gameOverCamera () {
		showView (crashView);
	}
	public void brakeCamera () {
		showView (brakeView);
	}
	public void brakeCameraEnd () {
		showView (normalView);
	}
	public void boostCamera () {
		showView (boostView);
	}
	public void boostCameraEnd () {
		showView (normalView);
	}
	void showView (AnimationClip view) {
		animation.Play (view.name, PlayMode.StopAll);
	}
}
