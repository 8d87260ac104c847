namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The start (or focus/center) of the first page of scores.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Indicates the first page should contain the top scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Indicates the first page contain the date ranked highest for the current user or team.
        /// The client will load next and previous pages surrounding the user's score.
        /// </summary>
        PlayerCentered = 2
    }
}
