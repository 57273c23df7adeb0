/*
 * Tests pin down the game rules by driving GameManager's static state, Wave parsing, the int
 * arrays stored through PlayerPrefsX, and the PlayGamesPlatform instance that GooglePlayManager
 * reports to. Several tests call GameManager.Reset first so that earlier tests cannot change their
 * starting values, and the UI tests load a scene before reading its buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest {
    [Fact]
    public void WavesSplitRowsAndCellsReplaceOnAddAndRejectAnEmptyRow() {
        // Semicolons split rows and commas split cells, so this gives two rows, [1,0,2] and [3].
        Wave wave = new Wave("1,0,2;3");
        Assert.Equal(new[] { new List<int> { 1, 0, 2 }, new List<int> { 3 } }, wave.GetSpawns());
        // Adding spawns replaces the earlier rows rather than appending to them.
        wave.addSpawns("4");
        Assert.Equal(new[] { new List<int> { 4 } }, wave.GetSpawns());
        Assert.Throws<FormatException>(() => new Wave("1,2;"));
    }

    [Fact]
    public void HitsTakeTorchesFirstClampedAtZeroThenHealth() {
        GameManager.Reset();
        GameManager.ChangeHealth(-1);
        // Starting from (3, 3), a hit of 1 takes one torch and gives (2, 3).
        Assert.Equal((2, 3), (GameManager.GetTorches(), GameManager.GetHealth()));
        GameManager.ChangeHealth(-3);
        // A hit of 3 with only 2 torches left stops at zero torches, and the extra point does not
        // reach health.
        Assert.Equal((0, 3), (GameManager.GetTorches(), GameManager.GetHealth()));
        GameManager.ChangeHealth(-2);
        // With no torches, the next hit of 2 comes off health, so 3 becomes 1.
        Assert.Equal((0, 1), (GameManager.GetTorches(), GameManager.GetHealth()));
    }

    [Fact]
    public void ScoreCountsOnlyWhileScoringIsPossible() {
        GameManager.Reset();
        GameManager.ChangeScore(10);
        GameManager.StopScoring();
        GameManager.ChangeScore(10);
        Assert.Equal(10, GameManager.GetScore());
        // Reset allows scoring again after StopScoring.
        GameManager.Reset();
        GameManager.ChangeScore(5);
        Assert.Equal(5, GameManager.GetScore());
    }

    [Fact]
    public void AllWavesCompleteOnlyWithTheLastWaveAndNoEnemies() {
        GameManager.SetTotalWaves(2);
        GameManager.SetCurrentWave(2);
        GameManager.SpawnEnemy();
        Assert.False(GameManager.AllWavesCompleted());
        GameManager.KillEnemy();
        // Completion needs both the last wave reached and a live enemy count of zero.
        Assert.True(GameManager.AllWavesCompleted());
        GameManager.SetCurrentWave(1);
        Assert.False(GameManager.AllWavesCompleted());
        GameManager.KillEnemy();
        // A kill with no enemies alive still leaves NoMoreEnemies true.
        Assert.True(GameManager.NoMoreEnemies());
        GameManager.SpawnEnemy();
    }

    [Fact]
    public void EveryLevelEndsWithItsBossAndSurvivalLeavesTheBossesOut() {
        int[] bosses = { 10, 11, 14 };
        int waves = 0;
        for (int level = 1; level <= 9; level++) {
            List<Wave> loaded = GameManager.LoadLevel(level);
            // In each level, the first row of the final wave holds a boss id.
            Assert.Contains(loaded.Last().GetSpawns()[0], bosses.Contains);
            waves += loaded.Count - 1;
        }
        List<Wave> survival = GameManager.LoadSurvival();
        // Survival uses every non-boss wave of levels 1 to 9, and only those.
        Assert.Equal(waves, survival.Count);
        Assert.DoesNotContain(survival.SelectMany(w => w.GetSpawns()).SelectMany(row => row), bosses.Contains);
    }

    [Fact]
    public void HighScoresAreSavedPaddedAndKeepTheBest() {
        GameManager.SaveScore(4, 20);
        Assert.Equal(20, GameManager.GetHighScores()[4]);
        PlayerPrefsX.SetIntArray("Levelscores", new[] { 5, 7 });
        // A shorter stored array comes back padded with zeros to ten entries, and the padded array
        // is saved back.
        Assert.Equal(new[] { 5, 7, 0, 0, 0, 0, 0, 0, 0, 0 }, GameManager.GetHighScores());
        Assert.Equal(10, PlayerPrefsX.GetIntArray("Levelscores").Length);
        GameManager.SaveScore(1, 3);
        // A score of 3 is lower than the stored 7, so the best score stays 7.
        Assert.Equal(7, GameManager.levelHighScore);
        GameManager.SaveScore(1, 30);
        Assert.Equal(30, GameManager.GetHighScores()[1]);
    }

    [Fact]
    public void EveryThirdLevelNeedsItsRequiredLevelTheOthersItOrTheNext() {
        PlayerPrefsX.SetIntArray("Levelscores", new[] { 0, 0, 0, 0, 0, 100 });
        Load("Levelselect");
        // A single stored score at index 5 unlocks exactly these buttons.
        Assert.Equal(new[] { 1, 2, 6, 7, 8 }, Enumerable.Range(1, 9).Where(i => Get<Button>("Level " + i).interactable));
    }

    [Fact]
    public void LevelScoresGoToTheirWorldAndDifficultyLeaderboard() {
        GooglePlayManager.Authenticate();
        string[] boards = { "SURVIVAL", "WORLD_1_EASY", "WORLD_1_MEDIUM", "WORLD_1_HARD", "WORLD_2_EASY", "WORLD_2_MEDIUM",
            "WORLD_2_HARD", "WORLD_3_EASY", "WORLD_3_MEDIUM", "WORLD_3_HARD" };
        for (int level = 0; level <= 9; level++) {
            GooglePlayManager.SetLevelScore(level, 100 + level);
            // Index 0 is survival. Each later level maps to a world by (level-1)/3+1 and to a
            // difficulty by (level-1)%3, so level 5 goes to WORLD_2_MEDIUM.
            Assert.Equal(100 + level, PlayGamesPlatform.Instance.bestScores["LEADERBOARD_ID_" + boards[level]]);
        }
    }

    [Fact]
    public void EachHardLevelCountsOnceTowardsItsAchievement() {
        GooglePlayManager.Authenticate();
        foreach (int level in new[] { 3, 3, 6 }) {
            GameManager.SetLevel(level);
            Load("Finishedlevel");
        }
        Assert.Equal(2, PlayGamesPlatform.Instance.steps["ACHIEVEMENT_ID_PLACEHOLDER_3"]);
        // Finishing level 3 twice adds one step, and the completed hard levels fill three slots,
        // with zero for the slot not yet used.
        Assert.Equal(new[] { 3, 6, 0 }, PlayerPrefsX.GetIntArray("Hardlevelscompleted"));
    }
}
