namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The time span for the scores and ranks in the leaderboard.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Indicates the time span for the scores and ranks of the leaderboard is daily.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Indicates the time span for the scores and ranks of the leaderboard is weekly.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Indicates the time span for the scores and ranks of the leaderboard is all time.
        /// </summary>
        AllTime = 3
    }
}
