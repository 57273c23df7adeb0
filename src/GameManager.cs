/*
 * Holds a run's state in static fields that every script reads across scene loads: score, health
 * and torches, wave and enemy counters, the current level, and the mute and powerup flags. The
 * object itself survives loads, restores the mute settings from PlayerPrefs and activates Play
 * Games. Levels are text files, and each line of one becomes a Wave. Level 0 is survival, which
 * strings the waves of every level together. Best scores are kept in one PlayerPrefs int array
 * indexed by level number.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameManager : MonoBehaviour {
	static int score;
    static int health = 3;
    static int totalWaves;
    static int currentWave;
    static int enemyCount;
    static bool scoringPossible = true;
    static bool isGameOver = false;
    static int currentLevel = 1;
    static int maxLevel = 9;
    static int maxScoreAmount = 10;
    static int torches = 3;

	// High scores
	public static int levelHighScore;

    public static bool isMusicMuted, isSoundEffectsMuted, isPaused, isSpreadshotActive, isLightPowerupActive;


    void Awake() {
        DontDestroyOnLoad(this.transform.gameObject);
        // A missing key reads as 0, so a first launch starts unmuted; any nonzero stored value
        // means muted.
        isMusicMuted = Convert.ToBoolean(PlayerPrefs.GetInt("MusicMuted"));
        isSoundEffectsMuted = Convert.ToBoolean(PlayerPrefs.GetInt("SoundEffectsMuted"));
        AudioListener.pause = isMusicMuted;
    }
    
    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
    }

    void Update() {
        // On Android the back button arrives as Escape, so it closes the app from any scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        
    }

    /// <summary>
    /// Damage and healing go to torches first, and health changes only once torches reach 0.
    /// Example: with 1 torch, ChangeHealth(-2) takes torches to -1, which is clamped to 0. Health
    /// stays the same, so the extra point is lost.
    /// </summary>
    public static void ChangeHealth(int value) {
        if (torches <= 0) {
            health += value;
        } else {
            ChangeTorches(value);
        }
    }
    public static int GetHealth() {
        return health;
    }

    public static void ChangeTorches(int value) {
        torches += value;
        if (torches < 0) {
            torches = 0;
        }
    }

    public static int GetTorches() {
        return torches;
    }

    public static void SetHealth(int value) {
        health = value;
    }

    public static int GetScore() {
        return score;
    }

    public static void ChangeScore(int value) {
        if (scoringPossible) {
            score += value;
        }
    }

    /// <summary>
    /// Restores the per-run values but leaves the current level, the wave and enemy counters and
    /// the light powerup flag unchanged.
    /// </summary>
    public static void Reset() {
        health = 3;
        torches = 3;
        score = 0;
        scoringPossible = true;
        isGameOver = false;
        isSpreadshotActive = false;
    }

    public static void StopScoring() {
        scoringPossible = false;
    }

    public static void Pause() {
    }

    public static void SetTotalWaves(int w) {
        totalWaves = w;    
    }

    public static int GetTotalWaves() {
        return totalWaves;
    }

    public static void SetCurrentWave(int w) {
        currentWave = w;    
    }

    public static int GetCurrentWave() {
        return currentWave;
    }

    public static bool AllWavesCompleted() {
        // True once the enemy count is zero or below and the current wave has reached or passed
        // the total.
        return NoMoreEnemies() && !(currentWave < totalWaves);
    }

    public static void KillEnemy() {
        enemyCount -= 1; 
    }

    public static void SpawnEnemy() {
        enemyCount += 1; 
    }

    public static bool NoMoreEnemies() {
        return(enemyCount <= 0);        
    }
    
    public static List<Wave> LoadLevel(int level) {
		List<Wave> waves = new List<Wave>();
        FileReader reader = new FileReader();
        List<string> content = reader.Load("Levels/Level" + level);
        foreach(string line in content) {
            waves.Add(new Wave(line));
        }        
        return waves;
    }

    public static List<Wave> LoadSurvival(){
        List<Wave> waves = new List<Wave>();
        FileReader reader = new FileReader();
        for (int i=1;i<=maxLevel;i++) {
            List<string> content = reader.Load("Levels/Level" + i);
            // The last line of each level file is left out, so survival runs every level's waves
            // except its final one.
            for (int j=0; j<content.Count-1 ;j++) {
                waves.Add(new Wave(content[j]));
            } 
        }
        return waves;
    }

    public static void GameOver() {
        isGameOver = true;
        // In survival (level 0), running out of health still ends through WinGame, so the score is
        // saved and posted instead of showing the game over scene.
        if (currentLevel == 0) {
            WinGame();
        } else {
            Application.LoadLevel("Gameover");
        }
    }

    public static void WinGame() {
        SaveScore(currentLevel, score);
        GooglePlayManager.SetLevelScore(currentLevel, score);
        Application.LoadLevel("Finishedlevel");
    }

    public static bool GameEnded() {
        return isGameOver;
    }

    public static void SetLevel(int lvl) {
        currentLevel = lvl;    
    }

    public static int GetLevel() {
        return currentLevel;
    }

    public static int GetMaxLevel() {
        return maxLevel;    
    }

    /// <summary>
    /// Returns maxLevel + 1 entries: index 0 for survival and 1–9 for the levels. An empty stored
    /// array is created and a shorter one is padded with zeros, and either is written back.
    /// </summary>
    public static int[] GetHighScores() {
        int[] highScores = PlayerPrefsX.GetIntArray("Levelscores");
        if (highScores.Length == 0) {
            highScores = new int[maxLevel+1];
            PlayerPrefsX.SetIntArray("Levelscores", highScores);
        } else if (highScores.Length < maxLevel+1) {
            Array.Resize<int>(ref highScores, maxLevel+1);   
            PlayerPrefsX.SetIntArray("Levelscores", highScores);
        }
        return highScores;
    }
    

    public static void SaveScore(int lvl, int score) {
        int[] highScores = PlayerPrefsX.GetIntArray("Levelscores");
        if (highScores.Length == 0) {
            highScores = new int[maxLevel+1];
        }
        if (highScores[lvl] < score) {
            highScores[lvl] = score;    
        }

		// levelHighScore holds the best score for lvl after this run, whether or not the new score
		// beat it.
		levelHighScore = highScores[lvl];

        PlayerPrefsX.SetIntArray("Levelscores", highScores);
    }

    public static bool MuteMusic(bool val) {
        isMusicMuted = val;
        // Music is muted by pausing the AudioListener. Sound effects are muted instead by callers
        // checking isSoundEffectsMuted before they play.
        AudioListener.pause = val;
        PlayerPrefs.SetInt("MusicMuted", Convert.ToInt32(val));
        return isMusicMuted;
    }

    public static bool MuteSoundEffects(bool val) {
        isSoundEffectsMuted = val;
        PlayerPrefs.SetInt("SoundEffectsMuted", Convert.ToInt32(val));
        return isSoundEffectsMuted;
    }
    
    /// <summary>
    /// Angles are in degrees, with right as 0 and up as 90; any other value falls back to up.
    /// </summary>
    public static float DirectionToAngle(Direction d) {
        float angle;
        switch (d)
        {
            case Direction.Up:
                angle = 90;
                break;
            case Direction.Down:
                angle = -90;
                break;
            case Direction.Left:
                angle = 180;
                break;
            case Direction.Right:
                angle = 0;
                break;
            default:
                angle = 90;
                break;
        }
        return angle;
    }
}
