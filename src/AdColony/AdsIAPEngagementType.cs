namespace AdColony {
	/// <summary>
	/// An enum class that denotes the In-App Purchase ad engagement type.
	/// </summary>
	public enum AdsIAPEngagementType {
		//~ Fields ........................................................................................
		/// <summary>
		/// Tells AdColony that the developer would like to trigger the In-App Purchase ad engagement
		/// during AdColony's interstitial End Card engagement. (Medium-High Likelihood)
		/// </summary>
		AdColonyIAPEngagementEndCard = 0,   // Medium-High Likelihood
		
		/// <summary>
		/// Tells AdColony that the developer would like to trigger the In-App Purchase ad engagement
		/// during AdColony's interactive test window. (High Likelihood)
		/// </summary>
		AdColonyIAPEngagementOverlay = 1,   // High Likelihood
	}
}
