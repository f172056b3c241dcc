// Stand-in for Google Play Games: no account or server. The local user is signed in by
// Authenticate until SignOut; achievement progress and best scores are kept in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        string defaultLeaderboard;

        public static PlayGamesPlatform Instance { get; private set; }

        public ILocalUser localUser => this;

        public bool authenticated { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void SetDefaultLeaderboardForUI(string leaderboardId) => defaultLeaderboard = leaderboardId;

        public void SignOut() => authenticated = false;

        /// <summary>
        /// Sign-in here always succeeds at once and calls back with true. The real plugin signs in
        /// through the device's Play Games account, and that can fail or call back later.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated)
                achievements[achievementID] = progress;
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
                scores[board] = Math.Max(score, scores.GetValueOrDefault(board, long.MinValue));
            callback(authenticated);
        }

        public void ShowAchievementsUI() => Debug.Log("Achievements: " + string.Join(", ", achievements));

        public void ShowLeaderboardUI() => Debug.Log("Leaderboards (default " + defaultLeaderboard + "): " + string.Join(", ", scores));
    }
}
