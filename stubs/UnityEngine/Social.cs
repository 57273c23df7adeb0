// Stand-in for the Unity engine's social API (UnityEngine.Social and UnityEngine.SocialPlatforms):
// Social forwards each call to the active platform, which the Google Play Games stand-in becomes
// when it is activated.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
    public interface ILocalUser {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter {
    /// <summary>Apple's platform, which GooglePlayManager imports but does not use.</summary>
    public class GameCenterPlatform {
    }
}

namespace UnityEngine {
    public static class Social {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback) {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI() {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI() {
            Active.ShowLeaderboardUI();
        }
    }
}
