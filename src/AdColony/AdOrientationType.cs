namespace AdColony {
	/// <summary>
	/// An enum class to represent ad and ad unit orientation values.
	/// </summary>
	public enum AdOrientationType {
		//~ Fields .......................................................................................

		/// <summary>
		/// Indicates a portrait orientation. (ie, ad and ad unit are displayed vertically and their
		/// height is greater than their width)
		/// </summary>
		AdColonyOrientationPortrait = 0,

		/// <summary>
		/// Indicates a landscape orientation (ie, ad and ad unit are displayed horizontally and
		/// their width is greater than their height)
		/// </summary>
		AdColonyOrientationLandscape = 1,
		
		/// <summary>
		/// Indicates that the ad and ad unit may adapt between portrait and landscape orientations.
		/// </summary>
		AdColonyOrientationAll = 2
	}
}
