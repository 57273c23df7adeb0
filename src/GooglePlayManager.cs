/*
 * Wraps Play Games through Unity's Social API. A static flag records whether sign-in succeeded,
 * and every report call is dropped while it is false. The leaderboard and achievement screens
 * start a sign-in instead of opening when it is false. SetLevelScore maps a level number to its
 * leaderboard.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GooglePlayManager : MonoBehaviour {

    static bool isAuthenticated = false;

    void Start() {
        // The flag is static, so it carries across scenes and a new instance signs in again only
        // while no attempt has succeeded.
        if (!isAuthenticated) {
            Authenticate();    
        }
    }
    
    public static void Authenticate() {
        // The flag takes whatever result the callback reports, so a failed attempt sets it back to
        // false.
        Social.localUser.Authenticate((bool success) => {
            isAuthenticated = success;
        });
    }

    public static bool IsAuthenticated() {
        return isAuthenticated;
    }
    public static void UnlockAchievement(string achievement) {
        if (isAuthenticated) {
            // Reporting 100 percent progress unlocks the achievement outright; the result callback
            // is ignored.
            Social.ReportProgress(achievement, 100f, (bool success) => {
            });
        }
        
        
    }


    public static void SetHighScore(string leaderboard, int score) {
        if (isAuthenticated) {
            Social.ReportScore(score, leaderboard, (bool success) => {
            });
        }
    }
	
	public static void IncrementAchievement(string achievement) {
        if (isAuthenticated) {
			// Adds one step to an incremental achievement.
			GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievement, 1, (bool success) =>
			{
			});
		}
	}
    
    public static void ShowLeaderboards() {
        // When not signed in, this call only starts sign-in, so the user must press again after it
        // succeeds to see the screen.
        if (!isAuthenticated) {
            Authenticate();    
        } else {
            Social.ShowLeaderboardUI();
        }
    }

    public static void ShowAchievements() {
        if (!isAuthenticated) {
            Authenticate();    
        } else {
            Social.ShowAchievementsUI();
        }
    }

    public static void SetLevelScore(int level, int score) {

        if (level == 0) { //Survival
            SetHighScore(GooglePlayServiceIDs.leaderboard_survival, score);
            return;
        }

        // Levels come in groups of three per world: l1 is the world index and l2 the difficulty.
        // Example: level 5 gives l1 = 1 and l2 = 1, which is world 2 medium.
        int l1 = Mathf.FloorToInt((level-1)/3);
        int l2 = (level-1)%3;
        string s = string.Empty;

        switch (l2) {
            case 0:
                s = "easy";
                break;
            case 1:
                s = "medium";
                break;
            case 2:
                s = "hard";
                break;
            default:
                s = "easy";
                break;

        }

        string leaderboard = string.Empty;

        if (l1 == 0 && s == "easy") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_1__easy;
        } else if (l1 == 0 && s == "medium") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_1__medium;
        } else if (l1 == 0 && s == "hard") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_1__hard;
        } else if (l1 == 1 && s == "easy") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_2__easy;
        } else if (l1 == 1 && s == "medium") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_2__medium;
        } else if (l1 == 1 && s == "hard") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_2__hard;
        } else if (l1 == 2 && s == "easy") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_3__easy;
        } else if (l1 == 2 && s == "medium") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_3__medium;
        } else if (l1 == 2 && s == "hard") {
            leaderboard = GooglePlayServiceIDs.leaderboard_world_3__hard;
        } 


        SetHighScore(leaderboard, score);
    }

}
