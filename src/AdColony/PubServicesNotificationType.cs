using System;

namespace AdColony {
	/// <summary>
	/// An enum class, with flag support, to represent different notification behaviors.
	/// </summary>
	[Flags]
	public enum PubServicesNotificationType {
		//~ Fields ........................................................................................

		/// <summary>
		/// Indicates that no notifications should be presented.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates that a notification should be presented as a toast.
		/// </summary>
		Toast = 1,

		/// <summary>
		/// Indicates that a notification should be presented as a modal dialog.
		/// </summary>
		Modal = 2
	}
}
