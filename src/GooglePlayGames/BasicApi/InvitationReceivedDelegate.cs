using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Invitation received delegate. This delegate is called to notify
    /// clients that {@link PlayGamesClient} has received an invitation.
    /// It includes the invitation itself and whether it should be automatically accepted
    /// because the user made it themselves, like from the Play Games notification.
    /// </summary>
    public delegate void InvitationReceivedDelegate (Invitation invitation, bool shouldAutoAccept);
}
