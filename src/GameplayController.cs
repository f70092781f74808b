/*
 * Runs one scene's menus, runs and endings from a single MonoBehaviour that other scripts reach
 * through the static instance. Startup decides whether the title, opening or main CanvasGroup is
 * shown. A run then starts with a life count and chapter, moves through stages, counts deaths,
 * respawns the player and ends in game over or a scripted credits sequence. Session timing lives
 * in PlayerPersistntData, the saved profile and purchase flag in PlayerData, and player spawning
 * in SceneController, while AdMobController and GPGHelper handle ads, achievements and
 * leaderboards. Timing is chained through LeanTween completion callbacks, coroutines and Invoke
 * calls that name methods by string, so Replay, EnableFunctioningUI, DoCancelAd, checkingReceipt,
 * CreditsActions and NewCreditsAction must keep those exact names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;
using UnityStandardAssets.ImageEffects;

public class GameplayController : MonoBehaviour
{
    /// <summary>
    /// Picks the startup path in Awake and Start: true runs the title and opening flow with the
    /// control buttons hidden, false drops straight into an interactive main canvas with the
    /// buttons shown.
    /// </summary>
    public bool releaseStat = false;
    public List<Color> bgColor;
    public AnalyticsTracker chapterAnalytics;
    public List<AnalyticsTracker> stageAnalytics;
    /// <summary>
    /// Each of these is reset in Start and again on every Respawn, so stage gimmicks return to
    /// their first state after a death.
    /// </summary>
    public List<TLTNScript> TLTNStages;
    /// <summary>
    /// Start rebuilds this list and the two below it from a scene-wide search, replacing whatever
    /// the Inspector held.
    /// </summary>
    public List<SuddenMove> suddenMovements;
    public List<LightTrigger> allTriggers;
    public List<SoundPanEffect> allSoundPan;

    public Animator creditsAnimator;
    /// <summary>
    /// Objects for the closing credits: the fader that dims the scene, the scrolling text block,
    /// and the two end-of-run stat texts that DoVerySpecial swaps between.
    /// </summary>
    public GameObject creditsFader, creditsTexts,
    finalStatText, finalfinalStatText;
    /// <summary>
    /// Accessed by fixed index 1 to 3 in the DoSpecial methods, so it needs at least four entries.
    /// </summary>
    public List<Button> endMysteryButtons;
    public GameObject endHorrorPlatforms;
    public List<GameObject> endHorrorTiles;
    public GameObject creditsTrigger;
    public GameObject creditsBackToMenu;

    public GameObject notificationCanvas, notificationFader;
    public Text notificationText;
    public GameObject pauseFader;
    /// <summary>
    /// On-screen control buttons that are hidden and shown together: hidden for release startup and
    /// the credits, shown again by CreatePlayer and Respawn.
    /// </summary>
    public List<GameObject> functioninButtons;

    public GameObject upMovieBar, downMovieBar;

    public Text adLoadMessage;
    public GameObject adLoadFader;
    /// <summary>
    /// Objects that lock normal mode behind an ad. OfferOpening shows them and RewardedAdDone hides
    /// them.
    /// </summary>
    public List<GameObject> normalButtonAds;
    public GameObject normalButtonAd;
    public List<GameObject> normalButtonFaders;
    public GameObject normalButtonFader;

    public List<GameObject> unlockForeverBtns;
    public GameObject unlockForeverBtn;

    public GameObject GPGButtons, GPGLoginButtons;

    public GameObject backFader, endFader,
    flashFader, openingFader, containerFader,
    flashObject, GameOverText;
    public Button openingBtn;
    public Text chapterText;

    public GameObject exitOfferContainer, loginGPGFirstContainer;
    public PlayerBehaviour thePlayer;
    public GameObject playerPrefab;

    /// <summary>
    /// Remaining lives for the current run. Dead hides liveDisplays[lives - 1], so the value must
    /// never be larger than the number of hearts StartGame created.
    /// </summary>
    public int lives = 5, additionalLives;
    /// <summary>
    /// Seconds spent in the current stage. Update adds to it only while a run is started, and stage
    /// changes and respawns set it back to zero.
    /// </summary>
    public float timeInStage;
    /// <summary>
    /// Cleared when a run starts at chapter 1. While false, GoToNextScene skips the first-chapter
    /// and total-time records, because those times did not cover the whole game.
    /// </summary>
    public bool fromBeginning = true;
    /// <summary>
    /// Set by SwitchLight and copied onto the player at each Respawn, so the change shows only
    /// after the next death.
    /// </summary>
    public bool newDeath = false;
    public GameObject livePrefab,
    liveDisplayPrefab;

    public Transform liveParent, liveButtonParent;
    /// <summary>
    /// OfferOpening empties each of these parents and fills it with CalculateHowManyLive() life
    /// icons.
    /// </summary>
    public List<Transform> liveButtonParents;

    /// <summary>
    /// StartGame rebuilds liveDisplays with one heart per life. listOfSpikesTrap holds every object
    /// tagged "Trap" and is filled in Start; each of those objects needs a GeneralTrap component,
    /// because Respawn calls Restore on it.
    /// </summary>
    public List<GameObject> liveDisplays, listOfSpikesTrap;

    public Transform startPlace;

    public List<Button> normalBtns;
    public Button normalBtn;
    public List<Button> extremeBtns;
    public Button extremeBtn;

    public CanvasGroup mainCanvas,
    openingCanvas,
    titleCanvas;

    public SceneController theController;

    /// <summary>
    /// Assigned in Awake. If several controllers exist, the last one whose Awake runs becomes the
    /// instance.
    /// </summary>
    public static GameplayController instance { get; set; }

    /// <summary>
    /// startPlaces and angles are indexed by currentStage, so both need an entry for every stage
    /// index a run can reach.
    /// </summary>
    public List<Transform> startPlaces;
    public List<float> angles;

    /// <summary>
    /// The one music source shared by gameplay and every credits sequence. Its clip, loop flag and
    /// volume are changed in place.
    /// </summary>
    public AudioSource musicObject;
    public AudioClip regularClip, creditClip,
    enterClip, cancelClip;
    public AudioClip eerieClip, eerieLaugh,
    eerieScare;
    public AudioClip musicBox;

    /// <summary>
    /// Zero-based stage index. A chapter 1 run starts at 11. Each stage is 25 world units to the
    /// right of the one before it.
    /// </summary>
    public int currentStage = 0;
    public int sessionTries;
    public AudioSource noiseSource;

    /// <summary>
    /// Image effect that is off during play; DoVerySpecial turns it on and ramps its grain up.
    /// </summary>
    public NoiseAndScratches scratches;

    [Header("Area Specific")]
    public GameObject boulder;

    public Button gpgAchievementBtn;
    public Button gpgLeaderboardBtn;
    public Button gpgLoginBtn;
    public Button gpgLogoutBtn;

    /// <summary>
    /// The panel that ShowContainer last slid in, or null when none is open. Update reads it to
    /// decide what Escape does.
    /// </summary>
    public GameObject activeContainer;
    public GameObject skinWindow;
    public List<SkinObject> skinObjects;

    public GameObject selectSquare;
    /// <summary>
    /// Saved to PlayerPrefs under "chosenSkinID" and read back by InitializeSkins.
    /// </summary>
    public int chosenSkinID;

    public string couponText;
    public InputField couponField;

    public List<GameObject> chapters;
    public List<GameObject> chapterFaders;
    /// <summary>
    /// Camera x position for each chapter on the chapter-select screen, indexed by currentChapter.
    /// </summary>
    public List<float> chapterXLocation;
    public Button nextChapter, previousChapter;
    public AudioSource ambienceSound;
    public List<AudioClip> ambienceClip;
    /// <summary>
    /// Index into chapters and chapterXLocation. NextChapter and PreviousChapter change it by one
    /// at a time.
    /// </summary>
    public int currentChapter;
    public GameObject purchaseContainer;
    public GameObject extrasContainer;
    public Button extrasButton;

    /// <summary>
    /// Sets instance before any Start method runs, so other components can use
    /// GameplayController.instance in their own Start.
    /// </summary>
    private void Awake()
    {
        Debug.Log(" ======OPERATING SYSTEM ID===== : " + SystemInfo.operatingSystem);

        instance = this;

        // Release mode switches both canvases on here. OfferTitle, called from Start, then decides
        // through alpha and raycast blocking which one is actually visible.
        if (releaseStat)
        {
            openingCanvas.gameObject.SetActive(true);
            mainCanvas.gameObject.SetActive(true);
        }
        else
        {
            // Outside release mode the main canvas is made fully visible and clickable, and the
            // title and opening canvases are switched off.
            mainCanvas.gameObject.SetActive(true);
            mainCanvas.interactable = true;
            mainCanvas.blocksRaycasts = true;
            mainCanvas.alpha = 1;
            openingCanvas.gameObject.SetActive(false);
            titleCanvas.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        Application.targetFrameRate = 120;
        // These scene-wide searches feed InitLightTrigger, InitSoundPanObjects and the light-up in
        // NewCreditsAction.
        allTriggers = new List<LightTrigger>(FindObjectsOfType<LightTrigger>());
        allSoundPan = new List<SoundPanEffect>(FindObjectsOfType<SoundPanEffect>());

        if (releaseStat)
        {
            // In release mode the control buttons stay hidden until CreatePlayer shows them.
            // Otherwise they are shown at once and an interstitial is requested ahead of time.
            DisableEnableFunctioningUI(false);
            OfferTitle();
        }
        else
        {
            DisableEnableFunctioningUI(true);
            AdMobController.Instance.RequestIntersitial();
        }

        // The clip is only assigned here; StartGame is what plays it.
        musicObject.clip = regularClip;
        listOfSpikesTrap = new List<GameObject>(GameObject.FindGameObjectsWithTag("Trap"));
        suddenMovements = new List<SuddenMove>(FindObjectsOfType<SuddenMove>());
        // Resets session data and every TLTN stage before the fade-in, so state from an earlier
        // run does not carry over.
        PlayerPersistntData.Instance.Reset();
        foreach (TLTNScript tltn in TLTNStages)
        {
            tltn.Reset();
        }

        // Fades the opening cover to transparent over one second, then deactivates it so it stops
        // blocking clicks. An interstitial is shown only to non-purchasers who came back from a
        // run.
        LeanTween.alpha(openingFader.GetComponent<RectTransform>(), 0, 1f).setOnComplete(() =>
        {
            openingFader.SetActive(false);

            if (!PlayerData.Instance._SavedData.isPurchasing)
            {
                if (PlayerPersistntData.Instance.isFromGame)
                {
                    AdMobController.Instance.ShowIntersitial();
                }
            }
        });
    }

    /// <summary>
    /// Adds to the stage timer each frame while a run is active. Escape before a run closes the
    /// open panel or toggles the exit prompt; during a run it toggles pause.
    /// </summary>
    private void Update()
    {
        if (PlayerPersistntData.Instance.isStarted)
        {
            timeInStage += Time.deltaTime;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!PlayerPersistntData.Instance.isStarted)
            {
                if (activeContainer)
                {
                    DismissContainer();
                }
                else
                {
                    OfferExit();
                }
            }
            else
            {
                Pause();
            }
        }
    }

    /// <summary>
    /// The three methods below pass straight through to GPGHelper. Its results come back through
    /// the LoginSuccess, LoginFailed, LogoutSuccess and LogoutFailed callbacks.
    /// </summary>
    public void InitializeGPG()
    {
        GPGHelper.Instance.InitializeGPG();
    }

    public void GPGLogin()
    {
        GPGHelper.Instance.Login();
    }

    public void GPGLogout()
    {
        GPGHelper.Instance.Logout();
    }

    /// <summary>
    /// On login the login-related achievement is submitted and the login button is swapped for the
    /// logout button.
    /// </summary>
    public void LoginSuccess()
    {
        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_LOGIN");

        gpgLoginBtn.gameObject.SetActive(false);
        gpgLogoutBtn.gameObject.SetActive(true);
    }

    public void LoginFailed()
    {
        gpgLoginBtn.gameObject.SetActive(true);
        gpgLogoutBtn.gameObject.SetActive(false);
    }

    public void LogoutSuccess()
    {
        FantomLib.AndroidPlugin.ShowToast("Logout Sukses!", false);
        gpgLoginBtn.gameObject.SetActive(true);
        gpgLogoutBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// A failed logout leaves the player signed in, so the logout button stays visible.
    /// </summary>
    public void LogoutFailed()
    {
        FantomLib.AndroidPlugin.ShowToast("Logout Gagal!", false);
        gpgLoginBtn.gameObject.SetActive(false);
        gpgLogoutBtn.gameObject.SetActive(true);
    }

    public void GPGAchievementShow()
    {
        GPGHelper.Instance.ShowAchievement();
    }

    public void GPGLeaderboardShow()
    {
        GPGHelper.Instance.ShowLeaderboard();
    }

    /// <summary>
    /// Initializes every skin and unlocks all of them for purchasers. It then gives SceneController
    /// the prefab of the saved skin, falling back to index 0 when the key is missing.
    /// </summary>
    public void InitializeSkins()
    {
        foreach (SkinObject skin in skinObjects)
        {
            skin.Initialize();
        }

        if (PlayerData.Instance._SavedData.isPurchasing)
        {
            foreach (SkinObject skin in skinObjects)
            {
                skin.Unlock();
            }
        }

        // An index that is out of range throws, and the catch falls back to skin 0. For example, a
        // saved 7 with four skins raises ArgumentOutOfRangeException and skin 0 is used. Skin 0
        // must exist.
        try
        {
            theController.playerPrefab = skinObjects[PlayerPrefs.GetInt("chosenSkinID")].representativePrefab;
        }
        catch (System.Exception)
        {
            theController.playerPrefab = skinObjects[0].representativePrefab;
        }
    }

    /// <summary>
    /// Slides the open panel down like DismissContainer but plays no cancel sound. It needs an open
    /// panel.
    /// </summary>
    public void ChooseSkin()
    {
        LeanTween.cancel(activeContainer);
        LeanTween.moveLocalY(activeContainer, -1000, .25f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            containerFader.SetActive(false);
        });
        // Cleared at once rather than in the callback, so Escape treats the panel as closed while
        // it is still sliding away.
        activeContainer = null;
    }

    public void DismissContainer()
    {
        activeContainer.GetComponent<AudioSource>().clip = cancelClip;
        activeContainer.GetComponent<AudioSource>().Play();
        LeanTween.cancel(activeContainer);
        LeanTween.moveLocalY(activeContainer, -1000, .25f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            containerFader.SetActive(false);
        });
        activeContainer = null;
    }

    /// <summary>
    /// Cancels earlier tweens on the panel first, so quick repeated taps do not fight over its
    /// position. The panel needs an AudioSource for the enter sound.
    /// </summary>
    public void ShowContainer(GameObject container)
    {
        container.GetComponent<AudioSource>().clip = enterClip;
        container.GetComponent<AudioSource>().Play();
        LeanTween.cancel(container);
        containerFader.SetActive(true);
        LeanTween.moveLocalY(container, 0, .25f).setEase(LeanTweenType.easeOutQuad);
        activeContainer = container;
    }

    /// <summary>
    /// Staggered pop-in: each skin starts 0.1 s after the one before and scales up over 0.15 s.
    /// With five skins the last one finishes at about 0.55 s.
    /// </summary>
    public IEnumerator AnimateShowSkin()
    {
        foreach (SkinObject skin in skinObjects)
        {
            LeanTween.scale(skin.gameObject, Vector3.one, 0.15f).setEase(LeanTweenType.easeOutQuad);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Shrinks every skin at the same moment, waits the 0.15 s the shrink takes, and then closes
    /// the panel through DismissContainer.
    /// </summary>
    public IEnumerator DeanimateShowSkin()
    {
        StopCoroutine("AnimateShowSkin");
        foreach (SkinObject skin in skinObjects)
        {
            LeanTween.cancel(skin.gameObject);
            LeanTween.scale(skin.gameObject, new Vector3(0, 0, 0), 0.15f).setEase(LeanTweenType.easeOutQuad);
        }

        yield return new WaitForSeconds(0.15f);

        DismissContainer();
    }

    /// <summary>
    /// Stores the choice, hands the prefab to SceneController for the next spawn, saves it to
    /// PlayerPrefs and slides the selection square to the chosen slot.
    /// </summary>
    public void ChangeChosenSkin(int id, Vector3 squarePos, GameObject thePrefab)
    {
        chosenSkinID = id;
        theController.playerPrefab = thePrefab;
        PlayerPrefs.SetInt("chosenSkinID", chosenSkinID);
        LeanTween.cancel(selectSquare);
        LeanTween.move(selectSquare, squarePos, 0.25f).setEase(LeanTweenType.easeOutQuad);
    }

    /// <summary>
    /// Validation is done by PlayerData.CheckCouponCodes. Each of the three known results shows its
    /// own notice: one second for the two rejections, two seconds plus a sound for success.
    /// </summary>
    public void CheckCoupon()
    {
        couponStatus status = PlayerData.Instance.CheckCouponCodes(couponField.text);

        if (status == couponStatus.wrong)
        {
            Notificate("Kode Kupon Salah, Wooo", false, 1f);
        }
        else if (status == couponStatus.already)
        {
            Notificate("Udah Pernah di Claim, Jan Iseng", false, 1f);
        }
        else if (status == couponStatus.right)
        {
            couponField.GetComponent<AudioSource>().Play();
            Notificate("Kode Kupon Benar ! Ciee~", false, 2f);
        }

        // The field is cleared whatever the result, so a code has to be typed again before the
        // next check.
        couponField.text = string.Empty;
    }

    public void EnterCouponText(string inputted)
    {
        couponText = inputted;
    }

    public void UnlockSkin(int skinID)
    {
        skinObjects[skinID].Unlock();
    }

    /// <summary>
    /// Stops and resets the session, puts backFader on top under the main canvas and loads scene 2
    /// through LoadingScreenManager. Notificate and DoVerySpecial also call it by name through
    /// Invoke.
    /// </summary>
    public void Replay()
    {
        PlayerPersistntData.Instance.StopGame();
        PlayerPersistntData.Instance.ResetSession();
        backFader.SetActive(true);
        backFader.transform.parent = mainCanvas.transform;
        LoadingScreenManager.LoadScene(2);
    }

    public void PrePurchase()
    {
        if (GPGHelper.Instance.IsLoggedIn)
        {
        }
    }

    /// <summary>
    /// Marks the profile as purchased, then has Notificate call Replay after two seconds, so the
    /// scene reloads with purchaser state.
    /// </summary>
    public void DoPurchase()
    {
        PlayerData.Instance._SavedData.DoPurchase();
        Notificate("Pembelian Berhasil!\nMemproses Data...", true, 2f);

        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_PURCHASE");
    }

    public void FailedPurchase()
    {
        Notificate("Pembelian Gagal !", false, 1.5f);
    }

    /// <summary>
    /// Non-purchasers who have never played get the full restore check through the coroutine.
    /// Purchasers are re-checked only when an interstitial is loaded.
    /// </summary>
    public void CheckReceipt()
    {
        if (!PlayerData.Instance._SavedData.isPurchasing)
        {
            if (!PlayerData.Instance._SavedData.hasPlayed)
            {
                StartCoroutine("checkingReceipt");
            }
        }
        else
        {
            if (AdMobController.Instance.IntersitialLoaded)
            {
                // The receipt is read from the first product in the store catalogue. An
                // uninitialized store or an empty catalogue throws, and the message is only
                // logged.
                try
                {
                    if (CodelessIAPStoreListener.Instance.StoreController.products.all[0].hasReceipt)
                    {
                        PlayerData.Instance._SavedData.DoPurchase();
                        Notificate("Data Pembelian Diupdate !", true, 1f);
                    }
                    else
                    {
                        notificationCanvas.SetActive(false);
                        notificationFader.SetActive(false);
                        notificationText.text = string.Empty;
                    }
                }
                catch (System.Exception e)
                {
                    Debug.Log(e.Message);
                }
            }
            
        }
    }

    public void CheckRestore()
    {
        StartCoroutine("checkingReceipt");
    }

    /// <summary>
    /// Shows a waiting notice for a random 3.5 to 4.5 seconds before reading the first product's
    /// receipt. Finding a receipt marks the purchase and reloads the scene. Any exception shows a
    /// notice and also reloads the scene.
    /// </summary>
    IEnumerator checkingReceipt()
    {
        notificationCanvas.SetActive(true);
        notificationFader.SetActive(true);
        notificationText.text = "Memproses Data, Tunggu Sebentar";
        yield return new WaitForSeconds(Random.Range(3.5f, 4.5f));

        try
        {
            if (CodelessIAPStoreListener.Instance.StoreController.products.all[0].hasReceipt)
            {
                PlayerData.Instance._SavedData.DoPurchase();
                Notificate("Anda Ternyata Sudah Membeli !\nSebentar ya~", true, 1);
            }
            else
            {
                Notificate("Anda Belum Membeli !\nBeli dong...", false, 1);
            }
        }
        catch (System.Exception)
        {
            Notificate("Gagal Mengecek, Pastikan Internet Menyala..\ndan stabil", true, 2);
        }
    }

    /// <summary>
    /// With restart true the notice stays up until Replay runs waitTime seconds later. Otherwise a
    /// LeanTween value from 0 to 1 acts only as a timer; for waitTime 1 the notice is cleared after
    /// about one second.
    /// </summary>
    public void Notificate(string message, bool restart, float waitTime)
    {
        notificationCanvas.SetActive(true);
        notificationFader.SetActive(true);
        notificationText.text = message;
        if (restart)
        {
            Invoke("Replay", waitTime);
        }
        else
        {
            LeanTween.value(0, 1, waitTime).setOnComplete(() =>
            {
                notificationText.text = string.Empty;
                notificationFader.SetActive(false);
                notificationCanvas.SetActive(false);
            });
        }
    }

    /// <summary>
    /// This overload leaves the notice up until DeNotify is called.
    /// </summary>
    public void Notificate(string message)
    {
        notificationCanvas.SetActive(true);
        notificationFader.SetActive(true);
        notificationText.text = message;
    }

    public void DeNotify()
    {
        notificationCanvas.SetActive(false);
        notificationFader.SetActive(false);
        notificationText.text = string.Empty;
    }

    /// <summary>
    /// Iterator that asks for a global ad and then yields once per step until AdMobController
    /// reports it loaded.
    /// </summary>
    public IEnumerable ReRequestGlobal()
    {
        AdMobController.Instance.RequestGlobal();

        while (!AdMobController.Instance.GlobalLoaded)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Shows the message on the ad loading screen and hides that screen two seconds later through
    /// DoCancelAd, which is called by name.
    /// </summary>
    public void CancellingAd(string message)
    {
        adLoadMessage.text = message;
        Invoke("DoCancelAd", 2f);
    }

    public void DoCancelAd()
    {
        adLoadFader.SetActive(false);
    }

    /// <summary>
    /// Puts up the loading screen for the global ad. RewardedAdDone or CancellingAd takes it down
    /// again.
    /// </summary>
    public void DoShowGlobal()
    {
        adLoadFader.SetActive(true);
        adLoadMessage.text = "Sedang Memuat Ads\nTunggu Ya ! ";
        AdMobController.Instance.RequestGlobal();
    }

    /// <summary>
    /// Unlocks normal mode by hiding every ad gate, fader and unlock-forever button and making all
    /// normal and extreme buttons clickable. The ad buttons are also made non-clickable.
    /// OfferOpening calls this for purchasers.
    /// </summary>
    public void RewardedAdDone()
    {
        adLoadFader.SetActive(false);
        normalButtonFader.SetActive(false);
        unlockForeverBtn.SetActive(false);

        foreach (GameObject g in unlockForeverBtns)
        {
            g.SetActive(false);
        }
        normalButtonAd.SetActive(false);
        normalBtn.interactable = true;

        foreach (Button b in extremeBtns)
        {
            b.interactable = true;
        }

        foreach (Button b in normalBtns)
        {
            b.interactable = true;
        }

        foreach (GameObject g in normalButtonAds)
        {
            g.SetActive(false);
            g.GetComponent<Button>().interactable = false;
        }

        foreach (GameObject g in normalButtonFaders)
        {
            g.SetActive(false);
        }
    }

    /// <summary>
    /// A first launch shows only the title canvas. Coming back from a run skips the title and opens
    /// the chapter menu directly.
    /// </summary>
    public void OfferTitle()
    {
        if (!PlayerPersistntData.Instance.isFromGame)
        {
            titleCanvas.interactable = true;
            titleCanvas.blocksRaycasts = true;
            titleCanvas.alpha = 1;

            openingCanvas.interactable = false;
            openingCanvas.blocksRaycasts = false;
            openingCanvas.alpha = 0;

            mainCanvas.interactable = false;
            mainCanvas.blocksRaycasts = false;
            mainCanvas.alpha = 0;
        }
        else
        {
            titleCanvas.interactable = false;
            titleCanvas.blocksRaycasts = false;
            titleCanvas.alpha = 0;

            openingCanvas.interactable = true;
            openingCanvas.blocksRaycasts = true;
            openingCanvas.alpha = 1;

            mainCanvas.interactable = false;
            mainCanvas.blocksRaycasts = false;
            mainCanvas.alpha = 0;

            OfferOpening();
        }
    }

    /// <summary>
    /// Fades the title from alpha 1 to 0 over 0.55 s and keeps it non-clickable on every update.
    /// The opening menu is set up right away, not when the fade ends.
    /// </summary>
    public void Openit()
    {
        GetComponent<AudioSource>().Play();
        LeanTween.value(titleCanvas.gameObject, 1, 0, .55f).setOnUpdate((float f) =>
        {
            titleCanvas.interactable = false;
            titleCanvas.blocksRaycasts = false;
            titleCanvas.alpha = f;
        });

        OfferOpening();
    }

    public void SwitchChapter(int chapID)
    {
        // The label is one-based: chapID 0 shows "CHAPTER 1".
        chapterText.text = "CHAPTER " + (chapID + 1).ToString();

        foreach (GameObject chapt in chapters)
        {
            chapt.SetActive(false);
        }

        chapters[chapID].SetActive(true);

        // Navigation arrows depend on whether currentChapter equals maxHalf: there only the
        // previous arrow is shown, anywhere else only the next arrow.
        if (currentChapter == PlayerPersistntData.Instance.maxHalf)
        {
            nextChapter.gameObject.SetActive(false);
            previousChapter.gameObject.SetActive(true);
        }
        else
        {
            nextChapter.gameObject.SetActive(true);
            previousChapter.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Purchasers get every chapter lock removed. Others see the locks while halfComplete is 0, and
    /// they are removed once the first half has been completed.
    /// </summary>
    public void InitializeChapter()
    {
        if (PlayerData.Instance._SavedData.isPurchasing)
        {
            UnlockChapter();
        }
        else
        {
            if (PlayerData.Instance._SavedData.halfComplete == 0)
            {
                foreach (GameObject c in chapterFaders)
                {
                    c.SetActive(true);
                }
            }
            else
            {
                foreach (GameObject c in chapterFaders)
                {
                    c.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Sets arrow clickability from currentChapter: the last chapter allows only previous, the
    /// first allows only next, and a middle one allows both. With three chapters, index 2 disables
    /// next.
    /// </summary>
    public void CheckChapter(int check)
    {
        if (currentChapter >= chapters.Count - 1)
        {
            nextChapter.interactable = false;
            previousChapter.interactable = true;
        }
        else
        {
            if (currentChapter == 0)
            {
                nextChapter.interactable = true;
                previousChapter.interactable = false;
            }
            else
            {
                nextChapter.interactable = true;
                previousChapter.interactable = true;
            }
        }
    }

    /// <summary>
    /// The index changes before the flash. The camera move and chapter swap run at the flash's
    /// peak, 0.25 s in, so the jump is hidden.
    /// </summary>
    public void NextChapter()
    {
        currentChapter++;
        Flash(() =>
        {
            Camera.main.transform.position = new Vector3(chapterXLocation[currentChapter], 0, -10);
            SwitchChapter(currentChapter);
        });
    }

    public void PreviousChapter()
    {
        currentChapter--;
        Flash(() =>
        {
            Camera.main.transform.position = new Vector3(chapterXLocation[currentChapter], 0, -10);
            SwitchChapter(currentChapter);
        });
    }

    public void UnlockChapter()
    {
        foreach (GameObject c in chapterFaders)
        {
            c.SetActive(false);
        }
    }

    /// <summary>
    /// Slides the extras panel up to y 185 and rebinds the same button to DismissExtras, so one
    /// button toggles the panel. RemoveAllListeners clears only listeners added from script.
    /// </summary>
    public void ShowExtras()
    {
        extrasButton.GetComponent<AudioSource>().clip = enterClip;
        extrasButton.GetComponent<AudioSource>().Play();
        LeanTween.cancel(extrasContainer.gameObject);
        LeanTween.moveLocalY(extrasContainer.gameObject, 185f, .25f).setEase(LeanTweenType.easeOutBack);
        extrasButton.onClick.RemoveAllListeners();
        extrasButton.onClick.AddListener(DismissExtras);
    }

    /// <summary>
    /// The reverse of ShowExtras: the panel goes back to y 380 and the button is rebound to
    /// ShowExtras.
    /// </summary>
    public void DismissExtras()
    {
        extrasButton.GetComponent<AudioSource>().clip = cancelClip;
        extrasButton.GetComponent<AudioSource>().Play();
        LeanTween.cancel(extrasContainer.gameObject);
        LeanTween.moveLocalY(extrasContainer.gameObject, 380f, .25f).setEase(LeanTweenType.easeInBack);
        extrasButton.onClick.RemoveAllListeners();
        extrasButton.onClick.AddListener(ShowExtras);
    }

    /// <summary>
    /// Resets the chapter menu: normal mode is locked behind the ad gate while extreme stays open,
    /// and the main canvas is visible but not clickable under the opening canvas. Purchasers are
    /// then unlocked at once through RewardedAdDone and UnlockChapter. Skins, life icons and
    /// chapter locks are rebuilt, and chapter 1 is shown.
    /// </summary>
    public void OfferOpening()
    {
        extrasButton.onClick.RemoveAllListeners();
        extrasButton.onClick.AddListener(ShowExtras);

        previousChapter.gameObject.SetActive(false);

        if (AdMobController.Instance.GlobalLoaded)
        {

        }

        // Defaults to 0 when nothing has been saved.
        sessionTries = PlayerPrefs.GetInt("sessionTries", 0);

        foreach (Button b in extremeBtns)
        {
            b.interactable = true;
        }
        extremeBtn.interactable = true;

        foreach (Button b in normalBtns)
        {
            b.interactable = false;
        }

        foreach(GameObject g in normalButtonAds)
        {
            g.SetActive(true);
            g.GetComponent<Button>().interactable = true;
        }
        foreach(GameObject g in normalButtonFaders)
        {
            g.SetActive(true);
        }
        normalButtonAd.SetActive(true);
        normalButtonAd.GetComponent<Button>().interactable = true;
        normalBtn.interactable = false;
        normalButtonFader.SetActive(true);

        mainCanvas.interactable = false;
        mainCanvas.blocksRaycasts = false;

        openingCanvas.interactable = true;
        openingCanvas.blocksRaycasts = true;

        mainCanvas.alpha = 1;
        openingCanvas.alpha = 1;

        if (PlayerData.Instance._SavedData.isPurchasing)
        {
            RewardedAdDone();
            UnlockChapter();

            GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_SPECIAL");
        }

        InitializeSkins();
        InitializeGPG();

        // Destroy takes effect at the end of the frame, so the old icons are still children while
        // the new ones are added. They are gone by the next frame.
        foreach(Transform t in liveButtonParents)
        {
            foreach(Transform child in t)
            {
                Destroy(child.gameObject);
            }
        }
        foreach(Transform t in liveButtonParents)
        {
            for (int i = 0; i < CalculateHowManyLive(); i++)
            {
                Instantiate(livePrefab, t);
            }
        }

        InitializeChapter();
        SwitchChapter(0);

        // SceneController is looked up again here, after InitializeSkins has already written to
        // theController.
        theController = FindObjectOfType<SceneController>();
    }

    /// <summary>
    /// The prompt goes under whichever canvas is fully visible. If neither is, it goes under the
    /// title when the title is partly visible, otherwise under the opening canvas. Assigning
    /// transform.parent keeps the prompt's world position.
    /// </summary>
    public void OfferExit()
    {
        LeanTween.cancel(exitOfferContainer);
        if (titleCanvas.alpha == 1)
        {
            exitOfferContainer.transform.parent = titleCanvas.transform;
        }
        else if (openingCanvas.alpha == 1)
        {
            exitOfferContainer.transform.parent = openingCanvas.transform;
        }
        else if (titleCanvas.alpha > 0)
        {
            exitOfferContainer.transform.parent = titleCanvas.transform;
        }
        else
        {
            exitOfferContainer.transform.parent = openingCanvas.transform;
        }

        // Scale is the open/closed state: x <= 0 means closed, so the prompt opens and the opening
        // button is locked. Otherwise it shrinks, and the button unlocks when the shrink finishes.
        if (exitOfferContainer.transform.localScale.x <= 0)
        {
            openingBtn.interactable = false;
            backFader.SetActive(true);
            exitOfferContainer.GetComponent<AudioSource>().clip = enterClip;
            exitOfferContainer.GetComponent<AudioSource>().Play();
            LeanTween.scale(exitOfferContainer, Vector3.one, 0.15f).setEase(LeanTweenType.easeOutQuad);
        }
        else
        {
            exitOfferContainer.GetComponent<AudioSource>().clip = cancelClip;
            exitOfferContainer.GetComponent<AudioSource>().Play();
            LeanTween.scale(exitOfferContainer, Vector3.zero, 0.15f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
            {
                openingBtn.interactable = true;
                backFader.SetActive(false);
            });
        }
    }

    public void DoExit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Toggles Time.timeScale between 0 and 1 and shows or hides the pause overlay to match.
    /// </summary>
    public void Pause()
    {
        if (Time.timeScale > 0)
        {
            pauseFader.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
            pauseFader.SetActive(false);
        }
    }

    /// <summary>
    /// Locks the extreme button so a second mode cannot be started on the same screen. The run
    /// starts with CalculateHowManyLive() lives.
    /// </summary>
    public void StartNormal(int chapter)
    {
        extremeBtn.interactable = false;
        GetComponent<AudioSource>().Play();
        StartGame(CalculateHowManyLive(), chapter);
    }

    /// <summary>
    /// Normal mode always starts with 8 lives.
    /// </summary>
    public int CalculateHowManyLive()
    {
        int startingLive = 8;

        return startingLive;
    }

    public void TrackChapterAnalytics(int chapID)
    {
        // The event name is one-based, so chapter index 0 reports "Start Chapter 1".
        chapterAnalytics.eventName = "Start Chapter " + (chapID + 1).ToString();
        chapterAnalytics.TriggerEvent();
    }

    /// <summary>
    /// Extreme mode uses a fixed 4 lives and locks the normal button.
    /// </summary>
    public void StartExtreme(int chapter)
    {
        GetComponent<AudioSource>().Play();
        normalBtn.interactable = false;
        StartGame(4, chapter);
    }

    /// <summary>
    /// Non-purchasers get a banner: it is requested if not loaded yet, otherwise shown. The camera
    /// background blends to the chapter's colour over 0.5 s, so bgColor needs an entry for every
    /// chapter index passed in.
    /// </summary>
    public void StartGame(int _lives, int _Chap = 0)
    {
        if (!PlayerData.Instance._SavedData.isPurchasing)
        {
            if (!AdMobController.Instance.BannerLoaded)
            {
                AdMobController.Instance.RequestBanner();
            }
            else
            {
                AdMobController.Instance.ShowBanner();
            }
        }

        LeanTween.value(Camera.main.gameObject, Camera.main.backgroundColor, bgColor[_Chap], 0.5f)
        .setEase(LeanTweenType.easeOutQuad).setOnUpdate((Color c) =>
        {
            Camera.main.backgroundColor = c;
        });

        TrackChapterAnalytics(_Chap);

        // Chapter 1 starts at stage 11, and the run is marked as not from the beginning. Any
        // chapter other than 0 or 1 starts at stage 0.
        int firstStageOfChapter = 0;
        if (_Chap == 0)
        {
            firstStageOfChapter = 0;
        }
        else if (_Chap == 1)
        {
            firstStageOfChapter = 11;
            currentStage = 11;
            fromBeginning = false;
        }

        stageAnalytics[firstStageOfChapter].TriggerEvent();

        lives = _lives;
        // Cross-fades the opening canvas out and the main canvas in over 0.55 s, switching
        // clickability on every update.
        LeanTween.value(openingCanvas.gameObject, 1f, 0f, 0.55f).setOnUpdate(f =>
        {
            openingCanvas.interactable = false;
            openingCanvas.blocksRaycasts = false;

            openingCanvas.alpha = f;
        });

        LeanTween.value(mainCanvas.gameObject, 0f, 1f, 0.55f).setOnUpdate(f =>
        {
            mainCanvas.interactable = true;
            mainCanvas.blocksRaycasts = true;

            mainCanvas.alpha = f;

        }).setOnComplete(() =>
        {
        });

        liveDisplays = new List<GameObject>();

        // One heart per life, in order, so liveDisplays[i] is the heart for life i + 1.
        for (int i = 0; i < _lives; i++)
        {
            IncreaseHeart();
        }

        theController.CreatePlayer(startPlaces[firstStageOfChapter], theController.playerParent);

        musicObject.Play();

        // PlayerPersistntData starts the run first; its currentStage is then overwritten with the
        // chapter's first stage.
        PlayerPersistntData.Instance.StartGame();
        PlayerPersistntData.Instance.currentStage = firstStageOfChapter;

        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_START_1", 1);
        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_START_2", 1);
        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_START_3", 1);
    }

    public void IncreaseHeart()
    {
        GameObject heart = Instantiate(liveDisplayPrefab, liveParent);
        liveDisplays.Add(heart);
    }

    /// <summary>
    /// Spawns the skin SceneController currently holds, links the player back to its parent,
    /// registers it with the controller, and shows the control buttons 0.25 s later through a
    /// by-name Invoke.
    /// </summary>
    public void CreatePlayer(Transform _startPlace, Transform _parent)
    {
        playerPrefab = theController.playerPrefab;

        GameObject player = Instantiate(playerPrefab, _startPlace.position, Quaternion.identity, _parent);
        thePlayer = player.GetComponent<PlayerBehaviour>();
        thePlayer.realParent = _parent;

        theController.thePlayer = thePlayer;

        Invoke("EnableFunctioningUI", 0.25f);
    }

    public void GoToNextScene()
    {
        // The finished stage's time is reported before the index moves on, so it is saved under
        // the stage it belongs to.
        PlayerPersistntData.Instance.ReportTimeToSaveData(currentStage, timeInStage);
        currentStage++;
        PlayerPersistntData.Instance.NextStage();
        thePlayer.transform.position = startPlaces[currentStage].position;
        thePlayer.HorizontalStopMove();
        // Stages are 25 units apart, so stage 3 puts the camera at x 75.
        Camera.main.transform.position = new Vector3(25 * currentStage, 0, -10);
        timeInStage = 0;
        // stageAnalytics can be shorter than the stage count; an index past its end throws and is
        // only logged.
        try
        {
            stageAnalytics[currentStage].TriggerEvent();
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }

        // Reaching the first half's end stage records the first chapter only for runs that started
        // at the beginning. Reaching the second half's end always records the second chapter, and
        // the total only from the beginning. Seconds are times 1000 and truncated to milliseconds,
        // so 83.4567 s is sent as 83456.
        if (currentStage == PlayerPersistntData.Instance.maxStageEachHalf[0])
        {
            if (fromBeginning)
            {
                GPGHelper.Instance.SubmitLeaderboard("LEADERBOARD_ID_FIRST_CHAPTER_TIME", ((long)(PlayerPersistntData.Instance.firstHalfPlayed * 1000)));
                PlayerData.Instance._SavedData.CompleteFirstHalf(PlayerPersistntData.Instance.firstHalfPlayed);
            }
        }
        else if (currentStage == PlayerPersistntData.Instance.maxStageEachHalf[1])
        {
            GPGHelper.Instance.SubmitLeaderboard("LEADERBOARD_ID_SECOND_CHAPTER_TIME", ((long)(PlayerPersistntData.Instance.secondHalfPlayed * 1000)));
            PlayerData.Instance._SavedData.CompleteSecondHalf(PlayerPersistntData.Instance.secondHalfPlayed);

            if (fromBeginning)
            {
                GPGHelper.Instance.SubmitLeaderboard("LEADERBOARD_ID_TOTAL_TIME", ((long)(PlayerPersistntData.Instance.timePlayed * 1000)));
                PlayerData.Instance._SavedData.CompleteThrough(PlayerPersistntData.Instance.timePlayed);
            }
        }
    }

    /// <summary>
    /// Records the death, pauses all running LeanTweens and stops iTweens, then vibrates, flashes,
    /// stops the music and shakes the camera. Flash is started after the pause, so it still plays.
    /// Returns false when the last life is spent and true, with death achievement steps, otherwise.
    /// </summary>
    public bool Dead()
    {
        PlayerPersistntData.Instance.RecordDeath(currentStage);
        LeanTween.pauseAll();
        iTween.Stop();
        Handheld.Vibrate();
        Flash();
        musicObject.Stop();
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(0.15f, 0.15f, 0.15f), "time", 1f));
        // Hides the heart for the life being lost. From lives 1, it hides liveDisplays[0], lives
        // becomes 0 and the method returns false.
        liveDisplays[lives - 1].SetActive(false);
        lives--;

        if (lives <= 0)
        {
            return false;
        }
        else
        {
            GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_DEATH_1", 1);
            GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_DEATH_2", 1);
            GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_DEATH_3", 1);

            return true;
        }
    }

    /// <summary>
    /// Raises the flash overlay to 0.75 alpha over 0.25 s and fades it back over 0.35 s, about 0.6
    /// s in all. The overloads below run during at the peak and after once it has faded.
    /// </summary>
    public void Flash()
    {
        LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0.75f, 0.25f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0, 0.35f);
        });
    }

    public void Flash(System.Action during)
    {
        LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0.75f, 0.25f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            during.Invoke();
            LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0, 0.35f);
        });
    }

    public void Flash(System.Action during, System.Action after)
    {
        LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0.75f, 0.25f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            during.Invoke();
            LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0, 0.35f).setOnComplete(() =>
            {
                after.Invoke();
            });
        });
    }

    /// <summary>
    /// Shows or hides every control button together. EnableFunctioningUI below is the show-only
    /// form, which Invoke can call by name.
    /// </summary>
    public void DisableEnableFunctioningUI(bool condition)
    {
        foreach (GameObject btn in functioninButtons)
        {
            btn.SetActive(condition);
        }
    }

    public void EnableFunctioningUI()
    {
        foreach (GameObject btn in functioninButtons)
        {
            btn.SetActive(true);
        }
    }

    public void HorrorCredtsClue()
    {

    }

    /// <summary>
    /// cancelAll removes every LeanTween, including those Dead paused. Clearing the selection stops
    /// a held button from staying selected. Timer, music, traps, TLTN stages and sudden moves all
    /// restart, and the player gets the current stage's angle and the newDeath flag.
    /// </summary>
    public void Respawn()
    {
        LeanTween.cancelAll();
        EventSystem.current.SetSelectedGameObject(null);
        timeInStage = 0;
        musicObject.Stop();
        musicObject.Play();
        foreach (GameObject a in listOfSpikesTrap)
        {
            a.GetComponent<GeneralTrap>().Restore();
        }
        foreach (TLTNScript a in TLTNStages)
        {
            a.Reset();
        }
        foreach (SuddenMove sm in suddenMovements)
        {
            sm.Restore();
        }
        thePlayer.SignStageAttribute(angles[currentStage]);
        thePlayer.newDeathEffect = newDeath;
        DisableEnableFunctioningUI(true);
    }

    /// <summary>
    /// Ends the session, reports analytics, tells SceneController, and submits total saved deaths
    /// to the leaderboard before the fade-out begins.
    /// </summary>
    public void GameOver()
    {
        PlayerPersistntData.Instance.StopGame();
        PlayerPersistntData.Instance.reportToUnityAnalytics();
        theController.PlayerGameOver();

        GPGHelper.Instance.SubmitLeaderboard("LEADERBOARD_ID_TOTAL_DEATHS", PlayerData.Instance._SavedData.GetAllDeaths());

        backFader.SetActive(true);
        backFader.transform.parent = mainCanvas.transform;
        GameOverText.gameObject.SetActive(true);
        endFader.SetActive(true);
        LeanTween.alpha(backFader.GetComponent<RectTransform>(), 0.75f, 1f);
        // The game over text fades in over 1 s, then fades out after a 0.55 s delay while the end
        // fader turns opaque over 1.5 s. Only once it is opaque is the last stage time saved, the
        // banner hidden and scene 2 loaded directly.
        LeanTween.value(GameOverText.gameObject, 0f, 1f, 1f).setOnUpdate((float f) =>
        {
            GameOverText.GetComponent<Text>().color = new Color(1, 1, 1, f);

        }).setOnComplete(() =>
        {
            LeanTween.value(GameOverText.gameObject, 1f, 0f, 1f).setOnUpdate((float f) =>
            {
                GameOverText.GetComponent<Text>().color = new Color(1, 1, 1, f);

            }).setDelay(0.55f);
            LeanTween.alpha(endFader.GetComponent<RectTransform>(), 1, 1.5f).setOnComplete(() =>
            {
                PlayerPersistntData.Instance.ReportTimeToSaveData(currentStage, timeInStage);
                PlayerPersistntData.Instance.ResetSession();
                if (AdMobController.Instance.BannerLoaded)
                {
                    AdMobController.Instance.HideBanner();
                }
                SceneManager.LoadScene(2);
            });
        });
    }

    /// <summary>
    /// Start transform of the stage the run is in now.
    /// </summary>
    public Transform currentStartPosition()
    {
        return startPlaces[currentStage];
    }

    /// <summary>
    /// These wrappers forward to the current player. They need CreatePlayer to have run, and the
    /// credits coroutines also use them.
    /// </summary>
    public void MovePlayerRight()
    {
        thePlayer.MoveRight();
    }

    public void MovePlayerLeft()
    {
        thePlayer.MoveLeft();
    }

    public void MovePlayerStop()
    {
        thePlayer.HorizontalStopMove();
    }

    public void JumpPlayer(float height)
    {
        thePlayer.Jump(height);
    }

    public void Crouch()
    {
        thePlayer.Crouch();
    }

    public void UnCrouch()
    {
        thePlayer.UnCrouch();
    }

    /// <summary>
    /// Stops the session, marks the game completed and saves at once, so the ending is stored even
    /// if the credits are left early. The bars slide in over 4 s before the scripted scene starts.
    /// </summary>
    public void CreditsSequences()
    {
        creditsTrigger.SetActive(false);
        PlayerPersistntData.Instance.StopGame();
        PlayerData.Instance._SavedData.isCompleted = true;
        PlayerData.Instance.SavePlayerProfile();
        musicObject.Stop();
        musicObject.clip = creditClip;
        foreach (GameObject btn in functioninButtons)
        {
            btn.SetActive(false);
        }
        LeanTween.moveLocalY(upMovieBar, 350, 4f);
        LeanTween.moveLocalY(downMovieBar, -350, 4f).setOnComplete(() =>
        {
            StartCoroutine("CreditsActions");
        });
    }

    /// <summary>
    /// Starts the other ending the same way, submits the ending achievement, and runs
    /// NewCreditsAction once the bars are in place.
    /// </summary>
    public void NewCreditSequence()
    {
        creditsTrigger.SetActive(false);
        PlayerPersistntData.Instance.StopGame();
        PlayerData.Instance._SavedData.isCompleted = true;
        PlayerData.Instance.SavePlayerProfile();
        musicObject.Stop();
        DisableEnableFunctioningUI(false);

        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_ENDING");

        LeanTween.moveLocalY(upMovieBar, 350, 4f);
        LeanTween.moveLocalY(downMovieBar, -350, 4f).setOnComplete(() =>
        {
            DisableEnableFunctioningUI(false);
            StartCoroutine("NewCreditsAction");
        });
    }

    /// <summary>
    /// Scripted walk using fixed waits: about 17.35 s pass between the first move and trigger "5".
    /// The player is then made kinematic and lowered 5 units over 1 s after a 1 s delay, and the
    /// scrolling credits start.
    /// </summary>
    public IEnumerator CreditsActions()
    {
        MovePlayerRight();
        yield return new WaitForSeconds(3f);
        MovePlayerStop();
        creditsAnimator.SetTrigger("1");
        yield return new WaitForSeconds(1f);

        MovePlayerLeft();
        yield return new WaitForSeconds(0.85f);
        MovePlayerStop();
        creditsAnimator.SetTrigger("2");
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(0.2f, 0.2f, 0.2f), "time", .35f));
        JumpPlayer(2);
        yield return new WaitForSeconds(2f);

        MovePlayerLeft();
        yield return new WaitForSeconds(1.5f);
        MovePlayerStop();
        creditsAnimator.SetTrigger("3");
        yield return new WaitForSeconds(2f);

        MovePlayerRight();
        yield return new WaitForSeconds(1f);
        MovePlayerStop();
        creditsAnimator.SetTrigger("4");
        yield return new WaitForSeconds(6f);

        creditsAnimator.SetTrigger("5");
        thePlayer.GetComponent<Rigidbody2D>().isKinematic = true;
        thePlayer.GetComponent<Animator>().SetBool("IsWalking", true);
        LeanTween.moveY(thePlayer.gameObject, thePlayer.transform.position.y - 5f, 1f).setDelay(1f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() =>
        {
            DoDisplayMovingCredits();
        });
    }

    /// <summary>
    /// Short nudges right and left, then the laugh and the scare, each waited out for its clip
    /// length plus 0.2 s. Loop is off for those two clips and back on for the eerie music. All
    /// light triggers switch on with the scare.
    /// </summary>
    public IEnumerator NewCreditsAction()
    {
        thePlayer.MoveRight();
        yield return new WaitForSeconds(0.25f);
        thePlayer.HorizontalStopMove();
        yield return new WaitForSeconds(2f);

        thePlayer.MoveLeft();
        yield return new WaitForSeconds(0.25f);
        thePlayer.HorizontalStopMove();
        yield return new WaitForSeconds(2f);

        musicObject.Stop();
        musicObject.clip = eerieLaugh;
        musicObject.Play();
        musicObject.loop = false;
        yield return new WaitForSeconds(musicObject.clip.length + 0.2f);

        musicObject.Stop();
        musicObject.clip = eerieScare;
        musicObject.Play();
        foreach (LightTrigger tr in allTriggers)
        {
            tr.EnableLight();
        }
        yield return new WaitForSeconds(musicObject.clip.length + 0.2f);

        musicObject.Stop();
        musicObject.loop = true;
        musicObject.clip = eerieClip;
        musicObject.Play();

        thePlayer.GetComponent<Animator>().SetBool("IsWalking", true);
        creditsAnimator.SetTrigger("1");
        // A 10 s shake with vibration, then the flash goes fully opaque over 3 s. While it hides
        // the scene the camera jumps one stage width, 25 units, and the flash fades away over 2 s.
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(0.25f, 0.25f, 0.25f), "time", 10f));
        Vibrate.Instance.CreateOneShot(14);
        yield return new WaitForSeconds(7f);

        LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 1, 3f);
        yield return new WaitForSeconds(4f);

        musicObject.Stop();
        iTween.Stop();
        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + 25, 0, -10);
        LeanTween.alpha(flashObject.GetComponent<RectTransform>(), 0, 2f);

        yield return new WaitForSeconds(4f);

        DoDisplayMovingCredits();
    }

    /// <summary>
    /// The bars slide further out over 4 s, the fader dims to 0.65 over 2 s and the credits scroll
    /// to y 2700 over 30 s. Only after that is the stat text built and faded in.
    /// </summary>
    public void DoDisplayMovingCredits()
    {

        musicObject.clip = musicBox;
        musicObject.Play();
        LeanTween.moveLocalY(upMovieBar, 452, 4f);
        LeanTween.moveLocalY(downMovieBar, -451, 4f).setOnComplete(() =>
        {
            creditsFader.SetActive(true);
            LeanTween.alpha(creditsFader.GetComponent<RectTransform>(), 0.65f, 2f).setOnComplete(() =>
            {
                LeanTween.moveLocalY(creditsTexts, 2700, 30f).setOnComplete(() =>
                {
                    finalStatText.SetActive(true);
                    finalStatText.GetComponent<Text>().text =
                    "Ternyata Cuma Mimpi\nIni Seriusan Tamat ? Wah.. Dedikasih ya..\n\n" +
                    "Nih Total Mati Kamu : " + PlayerData.Instance._SavedData.GetAllDeaths().ToString() + " Kali\n";
                    // Run time is shown as whole minutes and leftover seconds: 754.3 s gives
                    // TotalMinutes 12.57, cut to 12, and Seconds 34, so "12:34". A run over 99
                    // minutes prints three digits.
                    finalStatText.GetComponent<Text>().text +=
                    "Nih Waktu Run Kamu : " + string.Format("{0:D2}:{1:D2}", (int)System.TimeSpan.FromSeconds(PlayerPersistntData.Instance.timePlayed).TotalMinutes,
                          System.TimeSpan.FromSeconds(PlayerPersistntData.Instance.timePlayed).Seconds) + "\n";
                    finalStatText.GetComponent<Text>().text += "Boleh deh bangga, devnya aja belom tamat.. \nDM ke IG @examplestudio gih, kali aja ada samting..";

                    LeanTween.value(finalStatText, 0f, 1f, 1f).setOnUpdate((float f) =>
                    {
                        finalStatText.GetComponent<Text>().color = new Color(1, 1, 1, f);

                    }).setOnComplete(() =>
                    {
                        // The music fades out over 0.2 s and its volume goes back to 1, with the
                        // eerie clip set but not played. The back-to-menu button appears without
                        // waiting for the fade.
                        LeanTween.value(musicObject.volume, 0, 0.2f).setOnUpdate((float f) =>
                        {
                            musicObject.volume = f;

                        }).setOnComplete(() =>
                        {
                            musicObject.Stop();
                            musicObject.volume = 1;
                            musicObject.clip = eerieClip;

                        });

                        creditsBackToMenu.SetActive(true);
                    });
                });
            });
        });
    }

    /// <summary>
    /// Each DoSpecial method hides every mystery button and then shows only the one at its fixed
    /// index: 1, 2 or 3.
    /// </summary>
    public void DoSpecial1()
    {
        foreach (Button b in endMysteryButtons)
        {
            b.gameObject.SetActive(false);
        }
        endMysteryButtons[1].gameObject.SetActive(true);
    }

    public void DoSpecial2()
    {
        foreach (Button b in endMysteryButtons)
        {
            b.gameObject.SetActive(false);
        }
        endMysteryButtons[2].gameObject.SetActive(true);
    }

    public void DoSpecial3()
    {
        foreach (Button b in endMysteryButtons)
        {
            b.gameObject.SetActive(false);
        }
        endMysteryButtons[3].gameObject.SetActive(true);
    }

    /// <summary>
    /// At the flash's peak the horror tiles appear and the scare plays. After the flash, grain
    /// rises 0 to 4 and looping noise volume 0 to 0.5, both over 5 s, while the final stat text
    /// fades in over 5 s. Replay runs 5 s after that fade.
    /// </summary>
    public void DoVerySpecial()
    {
        foreach (Button b in endMysteryButtons)
        {
            b.gameObject.SetActive(false);
        }

        Flash(() =>
        {
            HorrorCredits();
        }, () =>
        {
            scratches.enabled = true;
            Camera.main.GetComponent<Animator>().enabled = true;
            LeanTween.value(0, 4, 5f).setOnUpdate((float f) =>
            {
                scratches.grainIntensityMax = f;
            });

            noiseSource.loop = true;
            noiseSource.volume = 0;
            noiseSource.Play();
            LeanTween.value(0, 0.5f, 5f).setOnUpdate((float f) =>
            {
                noiseSource.volume = f;
            });

            finalStatText.SetActive(false);
            finalfinalStatText.SetActive(true);

            LeanTween.alphaText(finalfinalStatText.GetComponent<RectTransform>(), 1f, 5f).setOnComplete(() =>
            {
                Invoke("Replay", 5f);
            });
        });
    }

    public void BackMenu()
    {

    }

    /// <summary>
    /// Plays the scare clip from the start and reveals every horror tile.
    /// </summary>
    public void HorrorCredits()
    {
        musicObject.Stop();
        musicObject.clip = eerieScare;
        musicObject.Play();

        foreach (GameObject tile in endHorrorTiles)
        {
            tile.SetActive(true);
        }
    }

    /// <summary>
    /// Sets newDeath, which the player picks up at the next Respawn, and submits the special
    /// achievement.
    /// </summary>
    public void SwitchLight()
    {
        newDeath = true;
        GPGHelper.Instance.SubmitAchievement("ACHIEVEMENT_ID_SPECIAL");
    }

    /// <summary>
    /// Passes the player's masks to every light trigger found in Start, so it must run after Start.
    /// </summary>
    public void InitLightTrigger(PlayerBehaviour player)
    {
        foreach (LightTrigger tr in allTriggers)
        {
            tr.Init(player.playerMasks);
        }
    }

    /// <summary>
    /// Gives every sound pan effect found in Start the transform to track. It also depends on Start
    /// having run.
    /// </summary>
    public void InitSoundPanObjects(Transform playTrans)
    {
        foreach(SoundPanEffect sp in allSoundPan)
        {
            sp.Init(playTrans);
        }
    }

    /// <summary>
    /// Stops the source before swapping clips, so the new clip always starts from its beginning.
    /// </summary>
    public void ChangeMusic(AudioClip clip)
    {
        musicObject.Stop();
        musicObject.clip = clip;
        musicObject.Play();
    }
}
