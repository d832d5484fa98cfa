namespace AdColony {
	/// <summary>
	/// An enum class to represent the current status of AdColony's Publisher Services (a collection
	/// of additional value-added services offered inside our SDK)
	/// </summary>
	public enum PubServicesStatusType {
		//~ Fields ........................................................................................

		/// <summary>
		/// Indicates that the current status is either unknown or unrecognized.
		/// </summary>
		Unknown = 0,
		
		/// <summary>
		/// Indicates that Publisher Services is unavailable for the publisher because they are
		/// (1) using a version of our SDK that does not support these services or
		/// (2) they are using a region blocking utility (ie, Jackdaw, Geosmart) that prevents the
		/// publisher from connecting to our services.
		/// </summary>
		Unavailable = 1,
		
		/// <summary>
		/// Indicates that the publisher is waiting for AdColony to confirm the publisher's
		/// Publisher Services configuration during startup.
		/// </summary>
		Connecting = 2,
		
		/// <summary>
		/// Indicates that all Publisher Services are fully available.
		/// </summary>
		Available = 3,
		
		/// <summary>
		/// Indicates that the publisher has set their availability status to Unavailable in the
		/// publisher dashboard.  Publisher Services are available for the user's to preview their
		/// online store items outside the network, but no information about publisher's users is
		/// sent to the servers.
		/// </summary>
		Invisible = 4,
		
		/// <summary>
		/// Indicates that Publisher Services are temporarily unavailable while AdColony undergoes
		/// maintenance.
		/// </summary>
		Maintenance = 5,
		
		/// <summary>
		/// Indicates that the publisher currently do not have any active publisher services or the
		/// publisher services have been manually disabled by AdColony.
		/// </summary>
		Disabled = 6,
		
		/// <summary>
		/// Indicates that the publisher has been manually banned from using Publisher Services.
		/// </summary>
		Banned = 7
	}
}
