// Stand-in for the rest of the Google Play Games plugin for Unity and of the Android games
// library's bindings that src/GooglePlayGames and src/Com name: bare declarations, which nothing calls.
namespace GooglePlayGames.BasicApi
{
    public class PlayerStats { }
    public enum CommonStatusCodes { }
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch { }
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient { }
}

namespace GooglePlayGames.OurUtils
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class TokenClient { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Status { }
    public interface PendingResult<R> { }
    public interface GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats { }
    public interface Stats_LoadPlayerStatsResultObject { }
}
