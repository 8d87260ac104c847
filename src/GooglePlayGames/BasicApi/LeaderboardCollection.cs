namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The collection of leaderboard.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Indicates the publicly visible leaderboard.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Indicates the leaderboard with friend information. It requires friends_list scope.
        /// </summary>
        Social = 2
    }
}
