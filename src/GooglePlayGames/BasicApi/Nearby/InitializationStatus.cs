namespace GooglePlayGames.BasicApi.Nearby
{

	/// <summary>
	/// Status code to tell the user why Nearby Connections initialization failed.
	/// This is only useful if you offer the user alternative when
	/// <see cref="NearbyConnectionClientFactory.Create(GooglePlayGames.BasicApi.Nearby.Action{InitializationStatus})"/>
	/// returns <see cref="InitializationStatus.VersionUpdateRequired"/> or
	/// <see cref="InitializationStatus.InternalError"/>
	/// </summary>
	public enum InitializationStatus
	{
		/// <summary>
		/// Code to tell if Nearby Connections is successfully initialized.
		/// It means the factory succeeded in creating the Nearby Connections client
		/// </summary>
		Success,

		/// <summary>
		/// Code to tell if the initialisation failed because of API version mismatch.
		/// </summary>
		VersionUpdateRequired,

		/// <summary>
		/// Code to tell if the initialisation failed because of an internal error.
		/// </summary>
		InternalError,
	}
}
