namespace AdColony {
	/// <summary>
	/// An enum class to represent user gender values.
	/// </summary>
	public enum AdMetadataGenderType {
		//~ Fields ........................................................................................

		/// <summary>
		/// Indicates an unknown or unrecognized gender.
		/// </summary>
		Unknown = 0,
		
		/// <summary>
		/// Indicates a male user.
		/// </summary>
		Male = 1,

		/// <summary>
		/// Indicates a female user.
		/// </summary>
		Female = 2
	}
}
