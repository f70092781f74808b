/*
 * Builds the first scene: the Preload object, the two player data objects and the Play Games and
 * ad helpers. It also sets static tables on PlayGamesPlatform that give step counts per
 * achievement id and a set of leaderboard ids where lower is better.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Build index 0: Preload, and the objects kept across scenes.
/// </summary>
public static class PreloadScene
{
    public static void Build()
    {
        SceneParts.Make("Preload", null).AddComponent<Preload>();

        // A new dictionary is assigned, so each build of this scene replaces any earlier table.
        PlayGamesPlatform.totalSteps = new Dictionary<string, int>
        {
            { "ACHIEVEMENT_ID_START_1", 1 }, { "ACHIEVEMENT_ID_START_2", 10 }, { "ACHIEVEMENT_ID_START_3", 50 },
            { "ACHIEVEMENT_ID_DEATH_1", 1 }, { "ACHIEVEMENT_ID_DEATH_2", 10 }, { "ACHIEVEMENT_ID_DEATH_3", 50 }
        };
        PlayGamesPlatform.lowerIsBetter = new HashSet<string> { "LEADERBOARD_ID_FIRST_CHAPTER_TIME", "LEADERBOARD_ID_SECOND_CHAPTER_TIME", "LEADERBOARD_ID_TOTAL_TIME" };

        PlayerData data = SceneParts.Make("PlayerData", null).AddComponent<PlayerData>();
        data.couponCodes = new List<string>();
        // The coupon list starts empty.
        data.withSavedGame = true;

        PlayerPersistntData persist = SceneParts.Make("PlayerPersistntData", null).AddComponent<PlayerPersistntData>();
        // 11 and 13 equal the stage indices where Stages begins the second chapter and places the
        // last stage.
        persist.maxStageEachHalf = new List<int> { 11, 13 };

        SceneParts.Make("GPGHelper", null).AddComponent<GPGHelper>();
        SceneParts.Make("AdMobController", null).AddComponent<AdMobController>();
    }
}
