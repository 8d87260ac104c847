/// <summary>
/// Holds the string identifier constant for the best-score leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_best_score = "YOUR_LEADERBOARD_ID";
}
