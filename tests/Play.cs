using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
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

    /// <summary>
    /// Runs the commands and gives back what the game logged meanwhile.
    /// </summary>
    public static string Logged(params string[] lines)
    {
        TextWriter was = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Do(lines);
        }
        finally
        {
            Console.SetOut(was);
        }
        return log.ToString();
    }

    /// <summary>
    /// Walks through the goals from the current stage up to the given one.
    /// </summary>
    public static void Reach(int stage)
    {
        while (Game.currentStage < stage)
        {
            Do("touch Player Goal" + Game.currentStage);
        }
    }

    /// <summary>
    /// An object as the binary formatter writes it, as a profile is saved.
    /// </summary>
    public static byte[] Bytes(object o)
    {
        MemoryStream ms = new MemoryStream();
        new BinaryFormatter().Serialize(ms, o);
        return ms.ToArray();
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
