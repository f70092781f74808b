using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Build index 0: Preload, and the objects kept across scenes.
/// </summary>
public static class PreloadScene
{
    public static void Build()
    {
        SceneParts.Make("Preload", null).AddComponent<Preload>();

        PlayerData data = SceneParts.Make("PlayerData", null).AddComponent<PlayerData>();
        data.couponCodes = new List<string>();
        data.withSavedGame = true;

        PlayerPersistntData persist = SceneParts.Make("PlayerPersistntData", null).AddComponent<PlayerPersistntData>();
        persist.maxStageEachHalf = new List<int> { 11, 13 };

        SceneParts.Make("GPGHelper", null).AddComponent<GPGHelper>();
        SceneParts.Make("AdMobController", null).AddComponent<AdMobController>();
    }
}
