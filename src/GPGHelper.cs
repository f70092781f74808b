/*
 * Wraps Google Play Games sign-in, profile image, achievements, leaderboards and cloud saves
 * behind a scene-persistent singleton. Awake publishes Instance and activates Play Games, and
 * Update counts unscaled play time. Login results go to GameplayController, or to the main
 * camera's LoadingScreenManager when signing in during loading. Cloud saves use a single named
 * snapshot. A load adds the stored play time to the counter and passes the bytes to PlayerData. A
 * save serializes PlayerData and commits it with the counted time.
 */
using FantomLib;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GPGHelper : MonoBehaviour
{
    /// <summary>
    /// Set by both login callbacks; the achievement and leaderboard calls check the platform's own
    /// authenticated flag instead.
    /// </summary>
    public bool IsLoggedIn;
    public List<bool> achievementStatus;

    static Action<CommonStatusCodes, PlayerStats> myCallback;
    static Action<bool> LoginSuccess;
    static Action<bool> LoginFail;
    static Action<bool> OnStateLoaded;
    public static GPGHelper Instance { get; set; }
    /// <summary>
    /// Each Awake overwrites Instance, and DontDestroyOnLoad keeps this object across scene loads.
    /// Activate makes Play Games the Social.Active platform, which the later casts to
    /// PlayGamesPlatform depend on.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        GPGPlayTime = 0;
    }
    private void Update()
    {
        // Unscaled time keeps counting while timeScale is zero, so paused time still adds to
        // played time.
        GPGPlayTime += Time.unscaledDeltaTime;
    }
    /// <summary>
    /// Seconds played: this session's time plus, after a load, the snapshot's stored total. For
    /// example, a stored 3600 s loaded 120 s into a session gives 3720, and a later save writes
    /// that value.
    /// </summary>
    public double GPGPlayTime;
    public bool IsLoad=true;
    public byte[] SavedData;

    /// <summary>
    /// Only reads the current sign-in state and never prompts the user.
    /// </summary>
    public void InitializeGPG()
    {
        Debug.Log(PlayGamesPlatform.Instance.localUser.authenticated);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            GameplayController.instance.LoginSuccess();
        }
        else
        {
            GameplayController.instance.LoginFailed();
        }
    }
    /// <summary>
    /// Both branches end in LoginCallBackLoading, which lets the loading screen finish whether or
    /// not sign-in worked.
    /// </summary>
    public void LoginWhileLoading()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            LoginCallBackLoading(true);
        }
        else
        {
            Social.localUser.Authenticate((success) =>
            {
                LoginCallBackLoading(success);
            });
        }
    }
    public void LoginCallBackLoading(bool success)
    {
        IsLoggedIn = success;
        PlayerPersistntData.Instance.isLoggedInGPG = success;
        // Requires a LoadingScreenManager on the main camera.
        Camera.main.GetComponent<LoadingScreenManager>().DoneLoadingGPG(success);
    }

    public void Login()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            LoginCallback(true);
        }
        else
        {
            // The notification stays up until LoginCallback calls DeNotify.
            GameplayController.instance.Notificate("Sedang Mencoba Login Google Play Games");
            Social.localUser.Authenticate((success) =>
            {
                LoginCallback(success);
            });
        }
    }
    public void Logout()
    {
        PlayGamesPlatform.Instance.SignOut();
        GameplayController.instance.LogoutSuccess();
    }

    public void LoginCallback(bool Success)
    {
        GameplayController.instance.DeNotify();
        if (Success)
        {
            ((PlayGamesLocalUser)Social.localUser).GetStats((rc, stats) => {
                // Treats Success and any lower status code as usable stats; the result is only
                // logged.
                if (rc <= CommonStatusCodes.Success)
                {                    
                    if (stats.HasDaysSinceLastPlayed())
                    {
                        Debug.Log("It has been " + stats.DaysSinceLastPlayed + " days");
                    }
                }
            });
            IsLoggedIn = true;
            AndroidPlugin.ShowToast("Login Sukses!", false);
            // When withSavedGame is set, a successful login starts a cloud load.
            if (PlayerData.Instance.withSavedGame)
            {
                OpenSave(false);
            }
            GameplayController.instance.LoginSuccess();
        }
        else
        {
            AndroidPlugin.ShowToast("Login Gagal!", false);
            GameplayController.instance.LoginFailed();
            IsLoggedIn = false;
            
        }
    }
    public Texture2D Savedss;

    /// <summary>
    /// LoadImage fetches the avatar, and GetImageFromURL polls every frame until
    /// Social.localUser.image is set.
    /// </summary>
    public void GetImage(RawImage Target)
    {
        StartCoroutine(((PlayGamesLocalUser)Social.localUser).LoadImage());
        StartCoroutine(GetImageFromURL(Target));
    }
    public IEnumerator GetImageFromURL(RawImage target)
    {

        while (Social.localUser.image == null)
        {
            yield return null;
        }
        PlayerData.Instance.profilePic = Social.localUser.image;


        // An exception from assigning the texture is ignored; PlayerData already holds the image.
        try
        {
            target.texture = Social.localUser.image;
        }
        catch (Exception)
        {
        }
    }
    public void ShowAchievement()
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
            return;

        Social.ShowAchievementsUI();
    }
    public void SubmitAchievement(string key, int step)
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
            return;

        // Unlocked achievements are skipped, so no further steps are sent.
        if (!PlayGamesPlatform.Instance.GetAchievement(key).IsUnlocked)
        {
            PlayGamesPlatform.Instance.IncrementAchievement(key, step, (success) => { });
        }
    }
    public void SubmitAchievement(string key)
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
            return;

        if (!PlayGamesPlatform.Instance.GetAchievement(key).IsUnlocked)
        {
            PlayGamesPlatform.Instance.UnlockAchievement(key, (success) => { });
        }
    }
    public void ShowLeaderboard()
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
            return;

        Social.ShowLeaderboardUI();
    }
    public void SubmitLeaderboard(string key, long amount)
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
            return;

        Social.ReportScore(amount, key, (success) =>
        {
            if (success)
            {
                AndroidPlugin.ShowToast("Masuk Ke Leaderboard", false);
            }
            else
            {
                AndroidPlugin.ShowToast("Tidak Masuk Ke Leaderboard", false);
            }
        });
    }
    /// <summary>
    /// Saving is false to load and true to write; IsLoad remembers the mode for SavedGameOpened, and
    /// each open sets it again when it answers, so overlapping calls keep their own mode.
    /// </summary>
    public void OpenSave(bool Saving)
    {
        IsLoad = !Saving;
        // Without sign-in nothing opens. On a conflict, the version with the longest playtime is
        // kept.
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution("TLTN", DataSource.ReadCacheOrNetwork, GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime, (stat, met) => { IsLoad = !Saving; SavedGameOpened(stat, met); });
        }

    }
    public void SavedGameOpened(SavedGameRequestStatus stat, ISavedGameMetadata met)
    {
        // A failed open, e.g. offline or timed out, gives no metadata to read or commit.
        if (stat != SavedGameRequestStatus.Success)
        {
            return;
        }
        // Load path: adds the snapshot's stored time to the session counter before the bytes are
        // read.
        if (IsLoad)
        {
            GPGPlayTime += met.TotalTimePlayed.TotalSeconds;
            ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(met, LoadCallback);
        }
        else
        {
            // Save path: serializes the current profile and writes it with GPGPlayTime as the
            // played time and the local time as the description.
            byte[] data = PlayerData.Instance.ProfileToByteArray();

            SavedGameMetadataUpdate metadataUpdate = new SavedGameMetadataUpdate.Builder()
            .WithUpdatedPlayedTime(TimeSpan.FromSeconds(GPGPlayTime))
            .WithUpdatedDescription(DateTime.Now.ToString())
            .Build();


            ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(met, metadataUpdate, data, SaveCallback);
        }
    }
    /// <summary>
    /// The commit result is not checked.
    /// </summary>
    public void SaveCallback(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
    }

    public void LoadCallback(SavedGameRequestStatus status, byte[] data)
    {
        // A failed read leaves the current profile untouched.
        if (status == SavedGameRequestStatus.Success)
        {
            PlayerData.Instance.ByteArrayToProfile(data);
        }
    }
}
