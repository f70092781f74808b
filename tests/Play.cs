using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using GooglePlayGames;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game from the host as a player would: a new player each launch, typed commands,
/// and the objects of the host's scenes by name.
/// </summary>
public static class Play
{
    public static GameplayController Game
    {
        get { return GameplayController.instance; }
    }

    public static SavedData Save
    {
        get { return PlayerData.Instance._SavedData; }
    }

    /// <summary>
    /// A new player on a new device: launch, and the game scene's title after the loading scene.
    /// </summary>
    public static void Launch()
    {
        NewDevice();
        GameHost.Start();
        EngineLoop.Advance(5f);
    }

    public static void NewDevice()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        PlayGamesPlatform.refuseSignIn = false;
        CodelessIAPStoreListener.Instance.StoreController.products.all[0].receipt = null;
        Analytics.sent.Clear();
        LoadingScreenManager.sceneToLoad = -1;
    }

    /// <summary>
    /// From the title into a run of chapter 1 or 2, standing on the first stage's ground.
    /// </summary>
    public static void StartRun(string button = "StartExtreme0")
    {
        Do("press Openit", "wait 1", "press " + button, "wait 1");
        Do("touch Player Ground" + Game.currentStage);
    }

    public static string Do(params string[] lines)
    {
        StringBuilder said = new StringBuilder();
        foreach (string line in lines)
        {
            said.Append(GameHost.Execute(line));
        }
        return said.ToString();
    }

    public static GameObject Find(string name)
    {
        return GameHost.Find(name);
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameHost.Find(name).GetComponent<T>();
    }
}
