namespace AdColony {
	/// <summary>
	/// An enum class to represent user marital status values.
	/// </summary>
	public enum AdMetadataMaritalStatusType {
		//~ Fields ........................................................................................

		/// <summary>
		/// Indicates an unknown or unrecognized marital status.
		/// </summary>
		Unknown = 0,
		
		/// <summary>
		/// Indicates a single (unmarried) status.
		/// </summary>
		Single = 1,
		
		/// <summary>
		/// Indicates a married status.
		/// </summary>
		Married = 2
	}
}
