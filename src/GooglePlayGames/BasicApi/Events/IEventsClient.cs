using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// API for fetching and incrementing events.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events available to this player.
        /// </summary>
        /// <param name="source">The source from which to load the event.</param>
        /// <param name="callback">The callback to invoke with the fetched list of events.
        /// The callback's ResponseStatus is one of:
        /// <list>
        /// <item>Success</item>
        /// <item>SuccessWithStale</item>
        /// <item>NotAuthorized if the current player is not logged in or could not be
        /// authenticated.</item>
        /// <item>InternalError if the multiplayer state could not be loaded or is corrupt.
        /// </item>
        /// <item>VersionUpdateRequired if the game's client is out of date and must be upgraded.
        /// </item>
        /// </list>
        /// The list of events is guaranteed to be non-null if the status is either Success
        /// or SuccessWithStale.
        /// </param>
        void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches an event by its ID.
        /// </summary>
        /// <param name="source">The source from which to load the event.</param>
        /// <param name="eventId">The ID of the event to fetch.</param>
        /// <param name="callback">The callback to invoke with the fetched event.
        /// The callback's ResponseStatus is one of:
        /// <list>
        /// <item>Success</item>
        /// <item>SuccessWithStale</item>
        /// <item>NotAuthorized if the current player is not logged in or could not be
        /// authenticated.</item>
        /// <item>InternalError if the multiplayer state could not be loaded or is corrupt.
        /// </item>
        /// <item>VersionUpdateRequired if the game's client is out of date and must be upgraded.
        /// </item>
        /// </list>
        /// The event is guaranteed to be non-null if the status is either Success
        /// or SuccessWithStale.
        /// </param>
        void FetchEvent(DataSource source, string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event by the specified number of steps. This assumes that the event is
        /// an increment-only event. This action will fail if the event is incorrectly configured
        /// on the server.
        /// </summary>
        /// <remarks> The {@code IEvent} instance is
        /// not automatically updated to reflect the changed count; the instance must be
        /// updated manually with either a successful call to fetchEvent() or fetchAllEvents().
        /// </remarks>
        ///
        /// <param name="eventId">The identifier of the event to increment.</param>
        /// <param name="stepsToIncrement">The amount to increment the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
