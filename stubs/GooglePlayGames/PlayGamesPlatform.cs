// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames): sign-in signs in the
// account named by the environment variable GPGS_ACCOUNT and is refused when it is unset or empty;
// each account's best score is kept per board for as long as the program runs, and
// ShowLeaderboardUI prints the board, best first.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
        string account;

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null) Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return account != null; } }
        public string userName { get { return account ?? string.Empty; } }

        public void Authenticate(Action<bool> callback)
        {
            string name = Environment.GetEnvironmentVariable("GPGS_ACCOUNT");
            account = string.IsNullOrEmpty(name) ? null : name;
            callback(authenticated);
        }

        public void SignOut()
        {
            account = null;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!authenticated)
            {
                callback(false);
                return;
            }
            Dictionary<string, long> scores;
            if (!boards.TryGetValue(board, out scores)) boards[board] = scores = new Dictionary<string, long>();
            long best;
            if (!scores.TryGetValue(account, out best) || score > best) scores[account] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("leaderboard " + board + ":");
            Dictionary<string, long> scores;
            if (!boards.TryGetValue(board, out scores)) return;
            int rank = 1;
            foreach (var entry in scores.OrderByDescending(e => e.Value))
            {
                Console.WriteLine("  " + rank++ + ". " + entry.Key + " " + entry.Value);
            }
        }
    }
}
