namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// The delegate used to notify clients that a match needs import including under what
    /// circumstances the match should be started.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
