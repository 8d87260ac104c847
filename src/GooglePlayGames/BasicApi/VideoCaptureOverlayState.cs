namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The state of the overlay UI shown by the Play games client to control video capture.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// The overlay state is unknown by the Google Play games client.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The overlay with recording controls is shown.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Recording of video has started.
        /// </summary>
        Started = 2,

        /// <summary>
        /// Recording of video has stopped.
        /// </summary>
        Stopped = 3,

        /// <summary>
        /// The overlay UI is dismissed.
        /// </summary>
        Dismissed = 4
    }
}
