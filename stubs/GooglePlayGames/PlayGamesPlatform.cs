// Stand-in for the Google Play Games plug-in, a sign-in, achievement and leaderboard service that
// cannot be reached here. Sign-in succeeds at once, with no network; what is reported is kept where
// the example's `show` and the tests read it: unlocked achievements, the steps of incremental ones,
// the best score per leaderboard and the UIs that were shown.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {
    public class PlayGamesClientConfiguration {
        public class Builder {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames {
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        /// <summary>Set by a test's own call, to see the player turn sign-in down.</summary>
        public bool signInRefused;
        public readonly HashSet<string> unlocked = new HashSet<string>();
        public readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        public readonly List<string> shown = new List<string>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate() {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback) {
            callback(!signInRefused);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            if (progress >= 100) {
                unlocked.Add(achievementID);
            }
            callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
            this.steps[achievementID] = this.steps.GetValueOrDefault(achievementID) + steps;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            bestScores[board] = Math.Max(score, bestScores.GetValueOrDefault(board));
            callback(true);
        }

        public void ShowAchievementsUI() {
            shown.Add("achievements");
        }

        public void ShowLeaderboardUI() {
            shown.Add("leaderboards");
        }
    }
}
