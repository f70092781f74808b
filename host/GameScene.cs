/*
 * Builds the gameplay scene in code and hands every part to one GameplayController. The controller
 * gets its camera effect, audio sources and placeholder clips, and the scene controller. It also
 * gets the title, opening and main canvases, whose button clicks call controller methods, and
 * finally the stages. Build runs the canvas builders before Stages.Build, which needs the main
 * canvas for the quiz button and the eerie clip for the light trigger. Template objects go under
 * an inactive "Prefabs" root. The second chapter's start buttons are entered in SceneParts.covers,
 * so GameHost refuses to press them while that chapter's fader is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Build index 2: GameplayController, SceneController, the camera, the canvases with their buttons
/// wired as the scene wires them, the prefabs and the stages.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        // covers is static and outlives any one scene; clearing it first stops entries from an
        // earlier build of this scene from piling up.
        SceneParts.covers.Clear();

        GameObject cam = SceneParts.Make("MainCamera", null);
        // A z of -10 keeps the camera in front of the sprites and UI, which are all made at z 0.
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        cam.AddComponent<Animator>().enabled = false;
        SceneParts.Make("EventSystem", null).AddComponent<EventSystem>();

        GameObject controller = SceneParts.Make("GameplayController", null);
        controller.AddComponent<AudioSource>();
        GameplayController gc = controller.AddComponent<GameplayController>();
        gc.releaseStat = true;
        // The scratch effect lives on the camera rather than on the controller, and it starts
        // disabled.
        gc.scratches = cam.AddComponent<NoiseAndScratches>();
        gc.scratches.enabled = false;
        gc.bgColor = new List<Color> { new Color(0.2f, 0.2f, 0.25f), new Color(0.05f, 0.05f, 0.1f) };
        gc.chapterAnalytics = SceneParts.Make("ChapterAnalytics", null).AddComponent<AnalyticsTracker>();
        gc.musicObject = SceneParts.Make("Music", null).AddComponent<AudioSource>();
        gc.musicObject.loop = true;
        gc.noiseSource = SceneParts.Make("Noise", null).AddComponent<AudioSource>();
        // Each placeholder clip is silent and has the given length in seconds; see
        // SceneParts.Clip.
        gc.noiseSource.clip = SceneParts.Clip("NoiseClip", 5f);
        gc.regularClip = SceneParts.Clip("Regular", 60f);
        gc.creditClip = SceneParts.Clip("Credit", 60f);
        gc.enterClip = SceneParts.Clip("Enter", 0.2f);
        gc.cancelClip = SceneParts.Clip("Cancel", 0.2f);
        gc.eerieClip = SceneParts.Clip("Eerie", 30f);
        gc.eerieLaugh = SceneParts.Clip("EerieLaugh", 2f);
        gc.eerieScare = SceneParts.Clip("EerieScare", 1.5f);
        gc.musicBox = SceneParts.Clip("MusicBox", 30f);

        SceneController sceneController = SceneParts.Make("SceneController", null).AddComponent<SceneController>();
        sceneController.playerParent = SceneParts.Make("PlayerParent", null).transform;
        gc.theController = sceneController;

        Transform prefabs = SceneParts.Make("Prefabs", null).transform;
        // Deactivating the root makes every template below it inactive in the hierarchy.
        // GameHost.Find returns such a template only when no active object or clone shares its
        // name, and presses on anything under the root are refused.
        prefabs.gameObject.SetActive(false);
        gc.livePrefab = SceneParts.Panel("Heart", prefabs);
        gc.liveDisplayPrefab = SceneParts.Panel("HeartDisplay", prefabs);

        // This order is required: the eerie clip is assigned above and BuildMain sets mainCanvas,
        // and Stages.Build reads both.
        BuildTitle(gc);
        BuildOpening(gc, prefabs);
        BuildMain(gc);
        Stages.Build(gc, prefabs);
    }

    static void BuildTitle(GameplayController gc)
    {
        gc.titleCanvas = SceneParts.Canvas("TitleCanvas");
        Transform title = gc.titleCanvas.transform;
        // Press wires the click straight to the controller method, so "press Openit" calls
        // gc.Openit.
        gc.openingBtn = SceneParts.Press("Openit", title, gc.Openit);

        gc.exitOfferContainer = SceneParts.UI("ExitOfferContainer", title);
        gc.exitOfferContainer.AddComponent<AudioSource>();
        // Zero scale hides the container without deactivating it, so its two buttons stay active
        // and can be pressed.
        gc.exitOfferContainer.transform.localScale = Vector3.zero;
        SceneParts.Press("DoExit", gc.exitOfferContainer.transform, gc.DoExit);
        SceneParts.Press("OfferExit", gc.exitOfferContainer.transform, gc.OfferExit);
    }

    static void BuildOpening(GameplayController gc, Transform prefabs)
    {
        gc.openingCanvas = SceneParts.Canvas("OpeningCanvas");
        Transform opening = gc.openingCanvas.transform;
        gc.openingFader = SceneParts.Panel("OpeningFader", opening);

        gc.chapters = new List<GameObject>();
        gc.chapterFaders = new List<GameObject>();
        gc.extremeBtns = new List<Button>();
        gc.normalBtns = new List<Button>();
        gc.liveButtonParents = new List<Transform>();
        // There is one x location per chapter, 0 and 275, in step with the two chapters built
        // below.
        gc.chapterXLocation = new List<float> { 0f, 275f };
        for (int c = 0; c < 2; c++)
        {
            // The loop variable is copied so that each lambda keeps its own chapter number;
            // capturing c directly would give both closures its value after the loop, 2.
            int chapter = c;
            GameObject chapt = SceneParts.UI("Chapter" + (c + 1), opening);
            gc.chapters.Add(chapt);
            Button extreme = SceneParts.Press("StartExtreme" + c, chapt.transform, () => gc.StartExtreme(chapter));
            Button normal = SceneParts.Press("StartNormal" + c, chapt.transform, () => gc.StartNormal(chapter));
            gc.extremeBtns.Add(extreme);
            gc.normalBtns.Add(normal);
            gc.liveButtonParents.Add(SceneParts.UI("LiveButtons" + c, chapt.transform).transform);
            // Only the second chapter gets a fader, registered over both of its start buttons.
            // StartExtreme1 and StartNormal1 cannot be pressed while ChapterFader1 is active, and
            // chapterFaders ends with just this one entry.
            if (c > 0)
            {
                GameObject fader = SceneParts.Panel("ChapterFader" + c, chapt.transform);
                gc.chapterFaders.Add(fader);
                SceneParts.Cover(fader, extreme, normal);
            }
        }
        // The single-button fields point at chapter 1's buttons, which are at index 0.
        gc.extremeBtn = gc.extremeBtns[0];
        gc.normalBtn = gc.normalBtns[0];
        gc.chapterText = SceneParts.Label("ChapterText", opening, "CHAPTER 1");
        gc.nextChapter = SceneParts.Press("NextChapter", opening, gc.NextChapter);
        gc.previousChapter = SceneParts.Press("PreviousChapter", opening, gc.PreviousChapter);

        gc.normalButtonAds = new List<GameObject>();
        gc.normalButtonFaders = new List<GameObject>();
        gc.unlockForeverBtns = new List<GameObject>();
        gc.normalButtonAd = SceneParts.Press("DoShowGlobal", opening, gc.DoShowGlobal).gameObject;
        gc.normalButtonFader = SceneParts.Panel("NormalButtonFader", opening);
        // Both faders start inactive, so adLoadMessage, built under adLoadFader, is inactive in
        // the hierarchy as well.
        gc.adLoadFader = SceneParts.Panel("AdLoadFader", opening, false);
        gc.adLoadMessage = SceneParts.Label("AdLoadMessage", gc.adLoadFader.transform);
        gc.containerFader = SceneParts.Panel("ContainerFader", opening, false);

        // Each container is built 1000 units below its parent and left active; ShowContainer
        // receives the container object itself.
        gc.purchaseContainer = Container("PurchaseContainer", opening);
        gc.unlockForeverBtn = SceneParts.Press("ShowContainerPurchaseContainer", opening, () => gc.ShowContainer(gc.purchaseContainer)).gameObject;
        // The purchase button gets no listener at creation, because the IAPButton must exist on
        // the same object first. Its PurchaseProduct then becomes the click listener, and its
        // completion and failure events go to DoPurchase and FailedPurchase, ignoring the product
        // and the reason.
        Button buy = SceneParts.Press("PurchaseProduct", gc.purchaseContainer.transform, null);
        IAPButton iap = buy.gameObject.AddComponent<IAPButton>();
        buy.onClick.AddListener(iap.PurchaseProduct);
        iap.onPurchaseComplete.AddListener(product => gc.DoPurchase());
        iap.onPurchaseFailed.AddListener((product, reason) => gc.FailedPurchase());
        SceneParts.Press("CheckRestore", gc.purchaseContainer.transform, gc.CheckRestore);
        SceneParts.Press("CheckReceipt", gc.purchaseContainer.transform, gc.CheckReceipt);
        SceneParts.Press("DismissContainer", gc.purchaseContainer.transform, gc.DismissContainer);

        gc.skinWindow = Container("SkinWindow", opening);
        // This button shows the skin window and then starts the AnimateShowSkin coroutine on the
        // controller by name.
        SceneParts.Press("ShowContainerSkinWindow", opening, () =>
        {
            gc.ShowContainer(gc.skinWindow);
            gc.StartCoroutine("AnimateShowSkin");
        });
        SceneParts.Press("ChooseSkin", gc.skinWindow.transform, gc.ChooseSkin);
        SceneParts.Press("DeanimateShowSkin", gc.skinWindow.transform, () => gc.StartCoroutine("DeanimateShowSkin"));
        gc.selectSquare = SceneParts.UI("SelectSquare", gc.skinWindow.transform);
        gc.skinObjects = new List<SkinObject>();
        for (int i = 0; i < 3; i++)
        {
            // The three skins sit 150 units apart at x 0, 150 and 300. Each has an ID equal to its
            // index and its own player template, built under the inactive prefabs root.
            SkinObject skin = SceneParts.UI("Skin" + i, gc.skinWindow.transform, 150f * i, 0f).AddComponent<SkinObject>();
            skin.skinID = i;
            skin.representativePrefab = PlayerPrefab.Build(prefabs, i);
            skin.lockedSign = SceneParts.Panel("Locked" + i, skin.transform);
            skin.chooseButton = SceneParts.Press("ChooseThisSkin" + i, skin.transform, skin.ChooseThisSkin);
            gc.skinObjects.Add(skin);
        }

        Transform gpg = SceneParts.UI("GPGButtons", opening).transform;
        gc.gpgLoginBtn = SceneParts.Press("GPGLogin", gpg, gc.GPGLogin);
        gc.gpgLogoutBtn = SceneParts.Press("GPGLogout", gpg, gc.GPGLogout);
        gc.gpgAchievementBtn = SceneParts.Press("GPGAchievementShow", gpg, gc.GPGAchievementShow);
        gc.gpgLeaderboardBtn = SceneParts.Press("GPGLeaderboardShow", gpg, gc.GPGLeaderboardShow);
        RawImage picture = SceneParts.UI("ProfilePicture", gpg).AddComponent<RawImage>();
        // The lambda captures the RawImage and reaches GPGHelper through Instance when pressed;
        // the GPGHelper object itself is made by PreloadScene.
        SceneParts.Press("GetImageProfilePicture", gpg, () => GPGHelper.Instance.GetImage(picture));

        gc.extrasButton = SceneParts.Press("ShowExtras", opening, gc.ShowExtras);
        // The extras container sits 380 units above the opening canvas origin and stays active.
        gc.extrasContainer = SceneParts.UI("ExtrasContainer", opening, 0f, 380f);
        ShareRate share = gc.extrasContainer.AddComponent<ShareRate>();
        SceneParts.Press("GoToURL", gc.extrasContainer.transform, () => share.GoToURL("http://fb.com/example-studio"));
        gc.couponField = SceneParts.UI("CouponField", gc.extrasContainer.transform).AddComponent<InputField>();
        gc.couponField.gameObject.AddComponent<AudioSource>();
        // Edits to the coupon field go to EnterCouponText, while checking the coupon is a separate
        // button.
        gc.couponField.onValueChanged.AddListener(gc.EnterCouponText);
        SceneParts.Press("CheckCoupon", gc.extrasContainer.transform, gc.CheckCoupon);
    }

    /// <summary>
    /// Used for both the purchase container and the skin window: an active UI object 1000 units
    /// below its parent, carrying an AudioSource.
    /// </summary>
    static GameObject Container(string name, Transform parent)
    {
        GameObject container = SceneParts.UI(name, parent, 0f, -1000f);
        container.AddComponent<AudioSource>();
        return container;
    }

    static void BuildMain(GameplayController gc)
    {
        gc.mainCanvas = SceneParts.Canvas("MainCanvas");
        Transform main = gc.mainCanvas.transform;

        Transform controls = SceneParts.UI("Controls", main).transform;
        // The seven control buttons are built in a fixed order, and the jump button always passes
        // 7.
        gc.functioninButtons = new List<GameObject>
        {
            SceneParts.Press("MovePlayerLeft", controls, gc.MovePlayerLeft).gameObject,
            SceneParts.Press("MovePlayerRight", controls, gc.MovePlayerRight).gameObject,
            SceneParts.Press("MovePlayerStop", controls, gc.MovePlayerStop).gameObject,
            SceneParts.Press("JumpPlayer7", controls, () => gc.JumpPlayer(7f)).gameObject,
            SceneParts.Press("Crouch", controls, gc.Crouch).gameObject,
            SceneParts.Press("UnCrouch", controls, gc.UnCrouch).gameObject,
            SceneParts.Press("Pause", controls, gc.Pause).gameObject
        };
        gc.liveParent = SceneParts.UI("LiveParent", main).transform;
        gc.pauseFader = SceneParts.Panel("PauseFader", main, false);

        // The label is made while its canvas is active and the canvas is switched off afterwards,
        // so the label stays inactive in the hierarchy until the canvas is shown.
        gc.notificationCanvas = SceneParts.UI("NotificationCanvas", main);
        gc.notificationText = SceneParts.Label("NotificationText", gc.notificationCanvas.transform);
        gc.notificationCanvas.SetActive(false);
        gc.notificationFader = SceneParts.Panel("NotificationFader", main, false);

        gc.flashObject = SceneParts.Panel("FlashObject", main);
        // White with zero alpha, so the flash panel is active but fully transparent.
        gc.flashObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        gc.GameOverText = SceneParts.Label("GameOverText", main, "GAME OVER").gameObject;
        gc.GameOverText.SetActive(false);
        gc.backFader = SceneParts.Panel("BackFader", main, false);
        gc.endFader = SceneParts.Panel("EndFader", main, false);
        // The movie bars sit at y 452 and -451 relative to the main canvas.
        gc.upMovieBar = SceneParts.UI("UpMovieBar", main, 0f, 452f);
        gc.downMovieBar = SceneParts.UI("DownMovieBar", main, 0f, -451f);

        gc.creditsFader = SceneParts.Panel("CreditsFader", main, false);
        gc.creditsTexts = SceneParts.Label("CreditsTexts", main, "Terima Kasih Sudah Bermain").gameObject;
        gc.finalStatText = SceneParts.Label("FinalStatText", main).gameObject;
        gc.finalStatText.SetActive(false);
        gc.finalfinalStatText = SceneParts.Label("FinalFinalStatText", main, "...").gameObject;
        // The last stat text starts both transparent and inactive.
        gc.finalfinalStatText.GetComponent<Text>().color = new Color(1f, 1f, 1f, 0f);
        gc.finalfinalStatText.SetActive(false);
        gc.creditsBackToMenu = SceneParts.UI("CreditsBackToMenu", main);
        SceneParts.Press("Replay", gc.creditsBackToMenu.transform, gc.Replay);
        gc.endMysteryButtons = new List<Button>
        {
            SceneParts.Press("DoSpecial1", gc.creditsBackToMenu.transform, gc.DoSpecial1),
            SceneParts.Press("DoSpecial2", gc.creditsBackToMenu.transform, gc.DoSpecial2),
            SceneParts.Press("DoSpecial3", gc.creditsBackToMenu.transform, gc.DoSpecial3),
            SceneParts.Press("DoVerySpecial", gc.creditsBackToMenu.transform, gc.DoVerySpecial)
        };
        // Index 0 is skipped, so DoSpecial1 stays active while the other three are hidden. The
        // whole menu is then switched off, so none of the four can be pressed until
        // CreditsBackToMenu is activated.
        for (int i = 1; i < gc.endMysteryButtons.Count; i++)
        {
            gc.endMysteryButtons[i].gameObject.SetActive(false);
        }
        gc.creditsBackToMenu.SetActive(false);
    }
}
