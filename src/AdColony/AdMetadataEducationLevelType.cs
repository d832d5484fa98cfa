namespace AdColony {
	/// <summary>
	/// An enum class to represent education level values.
	/// </summary>
	public enum AdMetadataEducationLevelType {
		//~ Fields ........................................................................................

		/// <summary>
		/// Indicates an unknown or unrecognized education level.
		/// </summary>
		Unknown = 0,
		
		/// <summary>
		/// Indicates a grade school level.
		/// </summary>
		GradeSchool = 1,

		/// <summary>
		/// Indicates an uncompleted high school level.
		/// </summary>
		SomeHighSchool = 2,
		
		/// <summary>
		/// Indicates a high school level.
		/// </summary>
		HighSchool = 3,
		
		/// <summary>
		/// Indicates an uncompleted college level.
		/// </summary>
		SomeCollege = 4,
		
		/// <summary>
		/// Indicates an associate degree level.
		/// </summary>
		AssociateDegree = 5,
		
		/// <summary>
		/// Indicates a bachelor degree level.
		/// </summary>
		BachelorDegree = 6,
		
		/// <summary>
		/// Indicates a graduate degree level.
		/// </summary>
		GraduateDegree = 7
	}
}
