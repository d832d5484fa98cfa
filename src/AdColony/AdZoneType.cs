namespace AdColony {
	/// <summary>
	/// An enum class to represent various zone type (interstitial, banner, or native) values.
	/// </summary>
	public enum AdZoneType {
		//~ Fields .........................................................................................

		/// <summary>
		/// Indicates a placement for displaying interstitial ads.
		/// </summary>
		AdColonyZoneTypeInterstitial = 0,
		
		/// <summary>
		/// Indicates a placement for displaying 320X50 banner ads.
		/// </summary>
		AdColonyZoneTypeBanner = 1,
		
		/// <summary>
		/// Indicates a placement for displaying native ads.
		/// </summary>
		AdColonyZoneTypeNative = 2
	}
}
