// Stand-in for Google Play Games and the Android Games API: the platform's set-up calls do nothing
// here, and the types the game's GooglePlayGames and Com files name are bare declarations.
// Sign-in and leaderboards go through UnityEngine.Social (UnityEngine/Social.cs).
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void InitializeInstance(PlayGamesClientConfiguration config) { }

        public static void Activate() { }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }

    public enum CommonStatusCodes { }
    public enum ResponseStatus { }
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public class EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata { }
    public class SavedGameMetadataUpdate { }
}

namespace GooglePlayGames.OurUtils
{
    public class PlayerStats { }
}

namespace GooglePlayGames.Native
{
    public class NativeClient { }
}

namespace GooglePlayGames.Native.Cwrapper
{
    public static class Types { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
    public class TokenClient { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class GoogleApiClient { }
    public class PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
