namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility of a particular event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event is hidden, and the player is not able to see this event until it
        /// is set to Revealed.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The event is visible, and the player can track his propress towards the event.
        /// </summary>
        Revealed = 2
    }
}
