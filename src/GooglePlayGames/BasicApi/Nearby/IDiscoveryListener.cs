namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Defines a callback method to be invoked when an endpoint is found or lost, so that you may
	/// connect to the endpoint or not.
	///
	/// <p>The endpoint IDs provided are unique IDs that the Nearby Connections API
	/// uses to identify individual endpoints.
	/// </summary>
	public interface IDiscoveryListener

	{
		/// <summary>Called when a remote endpoint is discovered.</summary>
		/// <param name="discoveredEndpoint">The discovered endpoint</param>
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		/// <summary>Called when a previously discovered remote endpoint is lost.</summary>
		/// <param name="lostEndpointId"> Lost Remote endpoint id</param>
		void OnEndpointLost(string lostEndpointId);
	}
}
