namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Indicates where the snapshot should originate from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from an offline cache if data is available, otherwise make a synchronous request
        /// to the server.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Make a synchronous request to the server, returning an error if the fetch fails (for
        /// example, if the device is not connected to the network.)
        /// </summary>
        ReadNetworkOnly
    }
}
