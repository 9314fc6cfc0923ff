// Stand-in for the sign-in and leaderboard service behind UnityEngine.Social: a local player who
// signs in at once, and boards that keep each board's best score. Also the bare GameCenter
// namespace that the game imports.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}

namespace UnityEngine
{
    public static class Social
    {
        internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        static readonly LocalUser user = new LocalUser();

        public static ILocalUser localUser => user;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:");
            foreach (KeyValuePair<string, long> board in boards) Console.WriteLine("  " + board.Key + ": " + board.Value);
        }

        internal static void Reset()
        {
            boards.Clear();
            user.authenticated = false;
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback?.Invoke(true);
            }
        }
    }
}
