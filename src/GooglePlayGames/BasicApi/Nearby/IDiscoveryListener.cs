namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for all actions that the Nearby Connections API can perform while
    /// discovering endpoints.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// A remote Endpoint has been found through discovery.
        /// </summary>
        /// <param name="discoveredEndpoint">Details about the Endpoint that was found.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// A previously discovered remote Endpoint can no longer be accessed.
        /// </summary>
        /// <param name="lostEndpointId">The id of the Endpoint that was lost.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
