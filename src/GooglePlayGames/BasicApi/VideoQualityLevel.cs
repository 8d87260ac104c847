namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The quality level that the device should use when capturing video.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// The video quality level is unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Standard definition. Typically 480p.
        /// </summary>
        SD = 0,

        /// <summary>
        /// High definition. Typically 720p.
        /// </summary>
        HD = 1,

        /// <summary>
        /// Extreme high definition. Typically 1080p.
        /// </summary>
        XHD = 2,

        /// <summary>
        /// Full high definition. Typically 1080p.
        /// </summary>
        FullHD = 3
    }
}
