using System;

namespace AdColony {
	/// <summary>
	/// An enum class with flag support to represent different push notification behaviors.
	/// </summary>
	[Flags]
	public enum PubServicesPushNotificationType {
		//~ Fields ........................................................................................

		/// <summary>
		/// Indicates that no push notifications should be sent.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates that a push notification should update the badge (ie a numerical label that
		/// appears next to the application icon).
		/// </summary>
		Badge = 1,
		
		/// <summary>
		/// Indicates that a push notification should play a sound.
		/// </summary>
		Sound = 2,
		
		/// <summary>
		/// Indicates that a push notification should display an alert.
		/// </summary>
		Alert = 4
	}
}
