/*
 * Holds compile-time string constants that identify achievements and leaderboards; the class has
 * no state or methods, so callers read the constants directly.
 */
using UnityEngine;

/// <summary>
/// Leaderboards come in easy, medium and hard variants for worlds 1 to 3, plus one survival board;
/// entries are unordered, so look each up by name.
/// </summary>
public static class GooglePlayServiceIDs {
    /// <summary>
    /// Because these are const, each value is copied into calling code at compile time, so changing
    /// one means rebuilding every assembly that uses it.
    /// </summary>
    public const string achievement_now_it_gets_difficult = "ACHIEVEMENT_ID_NOW_IT_GETS_DIFFICULT";
    public const string leaderboard_world_3__hard = "LEADERBOARD_ID_WORLD_3_HARD";
    public const string achievement_abbagone = "ACHIEVEMENT_ID_ABBAGONE";
    public const string achievement_this_is_only_the_beginning = "ACHIEVEMENT_ID_THIS_IS_ONLY_THE_BEGINNING";
    public const string leaderboard_world_2__hard = "LEADERBOARD_ID_WORLD_2_HARD";
    public const string leaderboard_world_3__easy = "LEADERBOARD_ID_WORLD_3_EASY";
    public const string leaderboard_world_2__easy = "LEADERBOARD_ID_WORLD_2_EASY";
    public const string leaderboard_world_1__easy = "LEADERBOARD_ID_WORLD_1_EASY";
    public const string achievement_hard_as_hell = "ACHIEVEMENT_ID_HARD_AS_HELL";
    public const string leaderboard_world_1__medium = "LEADERBOARD_ID_WORLD_1_MEDIUM";
    public const string leaderboard_world_1__hard = "LEADERBOARD_ID_WORLD_1_HARD";
    public const string leaderboard_survival = "LEADERBOARD_ID_SURVIVAL";
    public const string leaderboard_world_2__medium = "LEADERBOARD_ID_WORLD_2_MEDIUM";
    public const string leaderboard_world_3__medium = "LEADERBOARD_ID_WORLD_3_MEDIUM";
    public const string achievement_master_of_survival = "ACHIEVEMENT_ID_MASTER_OF_SURVIVAL";
}
