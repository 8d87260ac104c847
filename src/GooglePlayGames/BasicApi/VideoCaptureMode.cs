namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The capture mode that the recording device should use when recording video.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// The capture mode is unknown to the Google Play games client.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The device should capture video to a local file.
        /// </summary>
        File = 0,

        /// <summary>
        /// The device should capture video to a network stream.
        /// </summary> 
        Stream = 1
    }
}
