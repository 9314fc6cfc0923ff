namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// The listener for the messages. Stub your own implementation of this interface to
	/// handle message sent via an <see cref="IConnectionRequest"/>
	/// </summary>

	public interface IMessageListener
	{
		/// <summary>
		/// Called when a message is received
		/// </summary>
		/// <param name="remoteEndpointId">sender endpoint Id</param>
		/// <param name="data">message data</param>
		/// <param name="isReliableMessage">true if message is send with reliability</param>
		void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

		/// <summary>
		/// Called when remote endpoint disconnects from the current connection
		/// </summary>
		/// <param name="remoteEndpointId">Disconnected remote Endpoint Id</param>
		void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}
}
