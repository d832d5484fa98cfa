// Stand-in for the ad plugin's GoogleMobileAds.Api types that the game's client interfaces name: plain
// declarations, since nothing in the game calls the ads.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
	}

	public class AdSize {
	}

	public enum AdPosition {
		Top,
		Bottom
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
