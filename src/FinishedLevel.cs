/*
 * Runs once when the finished screen starts: picks achievements from the level number modulo 3,
 * saves completed levels divisible by 3, then shows the score and high score.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishedLevel : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (GameManager.GetLevel () % 3 == 2) {
			GooglePlayManager.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_1");
		} else if (GameManager.GetLevel () % 3 == 1) {
			GooglePlayManager.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_2");
		} else if (GameManager.GetLevel () > 0 && GameManager.GetLevel () % 3 == 0) {
			int[] hardLevelsCompleted = PlayerPrefsX.GetIntArray ("Hardlevelscompleted");
			if (hardLevelsCompleted.Length == 0) {
				// No saved array yet, so start three empty slots.
				hardLevelsCompleted = new int[3];
			}
			// Only a level not yet recorded increments the count, so replays add nothing.
			if (System.Array.IndexOf (hardLevelsCompleted, GameManager.GetLevel ()) < 0) {
				// Integer division, so levels 3, 6 and 9 fill slots 0, 1 and 2.
				hardLevelsCompleted [Mathf.FloorToInt ((GameManager.GetLevel () - 1) / 3)] = GameManager.GetLevel ();
				GooglePlayManager.IncrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER_3");
			}
			PlayerPrefsX.SetIntArray ("Hardlevelscompleted", hardLevelsCompleted);
		}
		// True for levels 7, 8 and 9, e.g. (8 - 1) / 3 = 2.
		if (Mathf.FloorToInt ((GameManager.GetLevel () - 1) / 3) == 2) {
			GooglePlayManager.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER_4");
		}
		GameObject.Find ("YourScore").GetComponent<Text> ().text = GameManager.GetScore ().ToString ();
		GameObject.Find ("HighScore").GetComponent<Text> ().text = GameManager.levelHighScore.ToString ();
	}
	
	
}
