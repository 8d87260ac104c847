namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for all actions that the Nearby Connections API can perform while
    /// discovering endpoints.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// A message was received from a remote Endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The Endpoint sending the message.</param>
        /// <param name="data">The message contents (as bytes).</param>
        /// <param name="isReliableMessage">If <c>true</c>, the message was sent with the
        /// guarantee that all listeners would receive it uncorrupted and in order.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// A Connected Endpoint has disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">The Endpointd that is disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
