/*
 * Drives the game through the Play helper's scripted steps (press, touch, untouch, key, type, wait
 * and quit) and then checks scene objects, the saved profile, session counters and the fake
 * services for scores, achievements, analytics, ads and the store. Most tests begin with
 * Play.Launch, and many with Play.StartRun, which gives a four-life run. The launch and sign-in
 * tests start from Play.NewDevice instead. Several tests call GameHost.Start with five seconds of
 * EngineLoop time to relaunch and read saved state back. The static helpers look objects up by
 * name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each job of the game, run from the host as a player runs it.
/// </summary>
public class JobTests
{
    static string Text(string name)
    {
        return Play.Get<Text>(name).text;
    }
    static Vector3 At(string name)
    {
        return Play.Find(name).transform.position;
    }
    static Vector3 Local(string name)
    {
        return Play.Find(name).transform.localPosition;
    }
    static bool On(string name)
    {
        return Play.Find(name).activeInHierarchy;
    }
    /// <summary>
    /// Compares x and y, each rounded to two decimal places, and ignores z.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
    }

    /// <summary>
    /// Gives the score the fake Play Games platform holds for a board; the tests compare it with
    /// death counts or chapter times.
    /// </summary>
    static long Score(string board)
    {
        return PlayGamesPlatform.Instance.scores[board];
    }

    [Fact]
    public void LaunchGoesThroughTheLoadingSceneToTheGameScene()
    {
        Play.NewDevice();
        GameHost.Start();
        EngineLoop.Advance(1f);
        Assert.True(AdMobController.Instance.IntersitialLoaded);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        // Four more seconds, five in all, let the loading scene hand over to Game; every relaunch
        // in later tests advances the same five seconds.
        EngineLoop.Advance(4f);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.True(PlayerPersistntData.Instance.isLoggedInGPG);
        Assert.Null(Object.FindObjectOfType<LoadingScreenManager>());
        Assert.True(Play.Game.titleCanvas.interactable);
        Assert.Equal(0f, Play.Game.openingCanvas.alpha);
        Assert.False(Play.Game.mainCanvas.interactable);
    }

    [Fact]
    public void MenuOpensFromTheTitleOrStraightAfterARunEscapeTogglesTheExitOfferAndDoExitQuits()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1");
        Assert.Equal(0f, Play.Game.titleCanvas.alpha);
        Assert.True(Play.Game.openingCanvas.interactable);
        Play.StartRun();
        // Play.StartRun gives four lives, as the die test shows, so the fourth death ends the run.
        // The extra 3 s lets game over return to the opening menu, which comes up without the
        // title.
        for (int i = 0; i < 4; i++)
        {
            Play.Do("touch Player Spike0", "wait 2.1");
        }
        Play.Do("wait 3");
        Assert.Equal(0f, Play.Game.titleCanvas.alpha);
        Assert.True(Play.Game.openingCanvas.interactable);
        Assert.Equal(8, Play.Find("LiveButtons0").transform.childCount);
        Assert.True(On("NormalButtonFader"));
        // With no window open, Escape scales the exit offer from 0 to 1 on the opening canvas, and
        // OfferExit scales it back to 0.
        Play.Do("key Escape", "wait 0.5");
        Assert.Equal(1f, Play.Find("ExitOfferContainer").transform.localScale.x);
        Assert.Same(Play.Game.openingCanvas.transform, Play.Find("ExitOfferContainer").transform.parent);
        Play.Do("press OfferExit", "wait 0.5");
        Assert.Equal(0f, Play.Find("ExitOfferContainer").transform.localScale.x);
        Play.Do("press ShowContainerPurchaseContainer", "wait 0.5", "press DismissContainer", "wait 0.5");
        Assert.Equal(-1000f, Local("PurchaseContainer").y);
        // While the skin window is open, Escape only slides it down to local y -1000 and leaves
        // the offer closed. A second Escape with nothing open shows the offer again, and its
        // DoExit asks the engine loop to quit.
        Play.Do("press ShowContainerSkinWindow", "wait 0.5", "key Escape", "wait 0.5");
        Assert.Equal(-1000f, Local("SkinWindow").y);
        Assert.Equal(0f, Play.Find("ExitOfferContainer").transform.localScale.x);
        Play.Do("key Escape", "wait 0.5", "press DoExit");
        Assert.True(EngineLoop.quitRequested);
    }

    [Fact]
    public void Chapter2StaysLockedUntilHalfComplete()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1", "press NextChapter", "wait 1");
        // 275 equals 11 × 25, the spacing seen at stage 1 (x 25) in the next-stage test, matching
        // stage 11 where chapter two's extreme start puts the player.
        Assert.Equal(275f, Camera.main.transform.position.x);
        Assert.Equal("CHAPTER 2", Text("ChapterText"));
        Assert.False(On("Chapter1"));
        Assert.Contains("cannot press", Play.Do("press StartExtreme1"));
        Play.Do("press PreviousChapter", "wait 1", "press StartExtreme0", "wait 1", "touch Player Ground0");
        // Reaching stage 8 and touching LightTrigger8 marks half the game complete, as the
        // darkness test checks; the relaunch reads that saved flag back, so chapter two opens.
        Play.Reach(8);
        Play.Do("touch Player LightTrigger8");
        GameHost.Start();
        EngineLoop.Advance(5f);
        Play.Do("press Openit", "wait 1", "press NextChapter", "wait 1", "press StartExtreme1", "wait 1");
        Assert.False(On("ChapterFader1"));
        Assert.Equal(11, Play.Game.currentStage);
        Assert.Equal(At("Start11"), At("Player"));
    }

    [Fact]
    public void StartARunNormalNeedsTheRewardedAdAndGivesEightLives()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1");
        Assert.Contains("cannot press", Play.Do("press StartNormal0"));
        // With the rewarded ad unavailable, DoShowGlobal only shows a load-failure notice, whose
        // fader is gone 2.1 s later. Once the ad is available the same press unlocks the normal
        // start, which gives 8 lives against the 4 of Play.StartRun.
        AdMobController.Instance.rewardedAvailable = false;
        Play.Do("press DoShowGlobal");
        Assert.Equal("Iklan Gagal Dimuat\nCoba Lagi Nanti", Text("AdLoadMessage"));
        Play.Do("wait 2.1");
        Assert.False(On("AdLoadFader"));
        AdMobController.Instance.rewardedAvailable = true;
        Play.Do("press DoShowGlobal", "wait 2.1", "press StartNormal0", "wait 1");
        Assert.Equal(8, Play.Game.lives);
        Assert.Equal(8, Play.Find("LiveParent").transform.childCount);
        Assert.Equal(At("Start0"), At("Player"));
        Assert.True(AdMobController.Instance.BannerLoaded);
        Assert.True(Play.Game.musicObject.isPlaying);
        Assert.Contains("Start Chapter 1 {}", Analytics.sent);
    }

    [Fact]
    public void MoveWalksJumpsCrouchesAndRidesAParentPlatform()
    {
        Play.Launch();
        Play.StartRun();
        Transform player = Play.Game.thePlayer.transform;
        float x = player.position.x;
        // Right for 1 s then left for 0.5 s nets +1, which fits a walk speed of 2 units a second:
        // 2 × 1 − 2 × 0.5 = 1.
        Play.Do("press MovePlayerRight", "wait 1", "press MovePlayerStop", "press MovePlayerLeft", "wait 0.5", "press MovePlayerStop");
        Assert.Equal(x + 1f, player.position.x, 2);
        Play.Do("press JumpPlayer7");
        Assert.Equal(7f, player.GetComponent<Rigidbody2D>().velocity.y);
        // Crouching blocks walking, so a second of MovePlayerRight leaves x at +1; after UnCrouch
        // the same second adds 2, giving x + 3.
        Play.Do("press Crouch", "press MovePlayerRight", "wait 1");
        Assert.Equal(x + 1f, player.position.x, 2);
        Assert.True(player.GetComponent<Animator>().GetBool("IsCrouching"));
        Play.Do("press UnCrouch", "press MovePlayerRight", "wait 1");
        Assert.Equal(x + 3f, player.position.x, 2);
        Play.Reach(3);
        // Standing on Groundparent3 after leaving Ground3 puts the player under Seat3, so the
        // platform carries it even mid-jump; leaving the platform returns the player to
        // PlayerParent.
        Play.Do("touch Player Ground3", "touch Player Groundparent3", "untouch Player Ground3", "press JumpPlayer7");
        Assert.True(player.GetComponent<Animator>().GetBool("IsJumping"));
        Assert.Same(Play.Find("Seat3").transform, player.parent);
        Play.Do("untouch Player Groundparent3");
        Assert.Same(Play.Find("PlayerParent").transform, player.parent);
    }

    [Fact]
    public void DieLosesALifeRespawnsAndGameOverReturnsToTheOpeningMenu()
    {
        Play.Launch();
        Play.StartRun();
        // A four-life run shows one display per life; a death hides the last display, index 3, and
        // counts one death for stage 0.
        Assert.Equal(4, Play.Game.liveDisplays.Count);
        Play.Do("press MovePlayerRight", "wait 0.5", "touch Player Spike0");
        Assert.Equal(3, Play.Game.lives);
        Assert.False(Play.Game.liveDisplays[3].activeSelf);
        Assert.Equal(1, Play.Save.deathInStage[0]);
        // The respawn comes between 1.9 s and 2.1 s after a spike death, which is why other tests
        // wait 2.1 s after one.
        Play.Do("wait 1.9");
        Assert.False(Play.Game.thePlayer.isAlive);
        Play.Do("wait 0.2");
        Assert.True(Play.Game.thePlayer.isAlive);
        Assert.Equal(At("Start0"), At("Player"));
        // Three more deaths use up the lives. 3 s after game over, the four stage-0 deaths are
        // saved and posted as the total-deaths score, and the opening menu is back.
        Play.Do("touch Player Spike0", "wait 2.1", "touch Player Spike0", "wait 2.1", "touch Player Spike0", "wait 2.1");
        Assert.True(On("GameOverText"));
        Play.Do("wait 3");
        Assert.Equal(4, Play.Save.deathInStage[0]);
        Assert.True(Play.Save.timeInStage[0] > 0f);
        Assert.Equal(4, Score("LEADERBOARD_ID_TOTAL_DEATHS"));
        Assert.Equal(0f, Play.Game.titleCanvas.alpha);
        Assert.Equal(1f, Play.Game.openingCanvas.alpha);
    }

    [Fact]
    public void NextStageSavesStageTimeMovesTheCameraAndPostsChapterTimes()
    {
        Play.Launch();
        Play.StartRun();
        // Stage 0 records 3 s against a 2 s wait, so its clock also counts the time that passed
        // during Play.StartRun.
        Play.Do("wait 2", "touch Player Goal0");
        Assert.Equal(1, Play.Game.currentStage);
        Assert.Equal(3f, Play.Save.timeInStage[0], 1);
        Assert.Equal(At("Start1"), At("Player"));
        Assert.Equal(25f, Camera.main.transform.position.x);
        Assert.Contains("Stage 2 {}", Analytics.sent);
        Play.Reach(11);
        // Chapter times are posted in milliseconds: the 3 s first half gives about 3000, the 1 s
        // waited before stage 13 about 1000, and their sum about 4000. The fastest fields keep the
        // same times in seconds.
        Assert.InRange(Score("LEADERBOARD_ID_FIRST_CHAPTER_TIME"), 2900, 3100);
        Assert.True(Play.Save.firstHalfComplete);
        Assert.Equal(3f, Play.Save.fastestFirstHalf, 1);
        Play.Do("wait 1");
        Play.Reach(13);
        Assert.InRange(Score("LEADERBOARD_ID_SECOND_CHAPTER_TIME"), 900, 1100);
        Assert.InRange(Score("LEADERBOARD_ID_TOTAL_TIME"), 3900, 4100);
        Assert.True(Play.Save.secondHalfComplete);
        Assert.Equal(1f, Play.Save.fastestSecondHalf, 1);
        Assert.Equal(4f, Play.Save.fastestThrough, 1);
    }

    [Fact]
    public void TrapsFireOnContactAndRestoreOnRespawn()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("touch Player SpikeTrap0");
        Assert.Equal(Vector3.zero, Local("Spike0"));
        Play.Do("touch Player Goal0", "touch Player TriggerTrap1");
        Assert.True(On("Boulder1"));
        Assert.False(Play.Get<SpriteRenderer>("TriggerTrap1").enabled);
        Play.Do("touch Boulder1 Wall1");
        Assert.False(On("Wall1"));
        Play.Do("touch Player Goal1", "touch Player TriggerObjectsTrap2", "touch Player AnimateTrap2");
        Assert.True(On("Block2a") && On("Block2c"));
        Assert.Contains("Move", Play.Get<Animator>("AnimatedSpike2").triggers);
        Play.Do("touch Player Goal2", "touch Player AppearTrap3", "touch Player DissapearTrap3");
        Assert.True(Play.Get<SpriteRenderer>("AppearTrap3").enabled);
        Assert.False(Play.Get<PolygonCollider2D>("DissapearTrap3").enabled);
        // One death restores every trap fired in stages 0 to 3. Spike0 returns to local x -50, the
        // triggers and sprites reappear, the object trap's blocks hide again and the animator gets
        // its Default trigger.
        Play.Do("touch Player Spike0", "wait 2.1");
        Assert.Equal(-50f, Local("Spike0").x);
        Assert.True(Play.Get<SpriteRenderer>("TriggerTrap1").enabled);
        Assert.False(On("Block2a") || On("Block2c"));
        Assert.Equal("Default", Play.Get<Animator>("AnimatedSpike2").triggers.Last());
        Assert.False(Play.Get<SpriteRenderer>("AppearTrap3").enabled);
        Assert.True(Play.Get<PolygonCollider2D>("DissapearTrap3").enabled);
        Assert.True(Play.Get<SpriteRenderer>("SpikeTrap0").enabled);
        // Movers are sampled after the respawn and again 1.5 s later, showing that restoring traps
        // leaves MoveXTrap3 and the Groundparent3 platform running.
        Vector3 mover = At("MoveXTrap3"), platform = At("Groundparent3");
        Play.Do("wait 1.5");
        Assert.NotEqual(mover, At("MoveXTrap3"));
        Assert.NotEqual(platform, At("Groundparent3"));
    }

    [Fact]
    public void MovingHazardsFallRollMoveAndRestore()
    {
        Play.Launch();
        Play.StartRun();
        // With no trigger touched, Ball6 is already launched upward at 14.25 and Saw6 already
        // turned once the run starts.
        Assert.Equal(14.25f, Play.Get<Rigidbody2D>("Ball6").velocity.y);
        Assert.NotEqual(0f, Play.Find("Saw6").transform.eulerAngles.z);
        Play.Reach(1);
        Play.Do("touch Player TriggerTrap1", "touch Boulder1 Ground1");
        Assert.True(Play.Get<ParticleSystem>("DustBoulder1").isPlaying);
        // 3.5 s after its trigger, Boulder1 sits 7.5 units right of TriggerTrap1 and Patrol5 has
        // reached PatrolB5. After 1.6 s more the boulder is gone and its trigger is armed again.
        Play.Do("wait 3.5");
        Near(At("PatrolB5"), At("Patrol5"));
        Assert.Equal(At("TriggerTrap1").x + 7.5f, At("Boulder1").x, 1);
        Play.Do("wait 1.6");
        Assert.False(On("Boulder1"));
        Assert.True(Play.Get<BoxCollider2D>("TriggerTrap1").enabled);
        Play.Do("touch Player Goal1", "touch Player TriggerTrap2", "touch Boulder2 Ground2", "wait 3.1");
        Assert.False(Play.Get<SpriteRenderer>("Boulder2").enabled);
        Assert.True(On("Debris"));
        Play.Reach(4);
        // SuddenTrigger4 moves its block from SuddenTrigger4From to SuddenTrigger4To within 1 s
        // and arms SuddenTrigger4b. That trigger launches the block up at 7 and shrinks
        // SuddenTrigger4bBlock to 0.75.
        Play.Do("touch Player SuddenTrigger4", "wait 1");
        Near(At("SuddenTrigger4To"), At("SuddenTrigger4Block"));
        Assert.True(Play.Get<BoxCollider2D>("SuddenTrigger4b").enabled);
        Play.Do("touch Player SuddenTrigger4b", "wait 1.6");
        Assert.Equal(7f, Play.Get<Rigidbody2D>("SuddenTrigger4Block").velocity.y);
        Play.Do("wait 2");
        Assert.Equal(0.75f, Play.Find("SuddenTrigger4bBlock").transform.localScale.x, 2);
        Play.Do("touch Player Goal4", "touch Player RockTrigger5");
        Assert.True(Play.Get<AudioSource>("FallingRock5").loop);
        Play.Do("wait 0.1");
        // 125 is stage 5's camera x at 25 units a stage, so another value 0.1 s after RockTrigger5
        // shows the camera moved off its place.
        Assert.NotEqual(125f, Camera.main.transform.position.x);
        Play.Do("wait 4");
        Assert.True(On("AnotherTrigger5"));
        Assert.Equal(-1000f, At("FallingRock5").x);
        // The respawn returns the sudden block to its start and its scale to 1, disarms
        // SuddenTrigger4b and hides the falling rock.
        Play.Do("touch Player Spike0", "wait 2.1");
        Assert.Equal(At("SuddenTrigger4From"), At("SuddenTrigger4Block"));
        Assert.Equal(1f, Play.Find("SuddenTrigger4bBlock").transform.localScale.x);
        Assert.False(Play.Get<BoxCollider2D>("SuddenTrigger4b").enabled);
        Assert.False(On("FallingRock5"));
    }

    [Fact]
    public void QuizOpensTheMicPutsShuffledAnswersOnPadsAndJudgesThem()
    {
        Play.Launch();
        Play.StartRun();
        Play.Reach(7);
        // The quiz audio cannot be played until Quiz7 has been touched.
        Assert.Contains("cannot press", Play.Do("press PlayAudio"));
        Play.Do("touch Player Quiz7", "press PlayAudio", "wait 2.1");
        string[] pads = { "a", "b", "c" };
        // The answer texts are sorted so the check holds for any shuffle; together they must form
        // one of the two whole answer sets.
        string[] shown = pads.Select(p => Play.Get<TextMesh>("AnswerText7" + p).text).OrderBy(t => t).ToArray();
        Assert.True(shown.SequenceEqual(new[] { "Bandung", "Jakarta", "Surabaya" }) || shown.SequenceEqual(new[] { "Delapan", "Empat", "Enam" }));
        // Single fails unless exactly one pad's verdict reads Benar, and that pad must hold the
        // right answer of whichever set was drawn.
        string right = pads.Single(p => Play.Get<TextMesh>("Verdict7" + p).text == "Benar");
        Assert.Contains(Play.Get<TextMesh>("AnswerText7" + right).text, new[] { "Jakarta", "Delapan" });
        // After the right answer, its verdict is still at scale 0 at 2.9 s and shown by 3.2 s, and
        // every answer collider is off. The boulder over that pad stays kinematic until between
        // 3.2 s and 3.7 s.
        Play.Do("touch Player Answer7" + right, "wait 2.9");
        Assert.Equal(0f, Play.Find("Verdict7" + right).transform.localScale.x);
        Play.Do("wait 0.3");
        Assert.Equal(1f, Play.Find("Verdict7" + right).transform.localScale.x);
        Assert.False(Play.Get<BoxCollider2D>("Answer7a").enabled);
        Assert.True(Play.Get<Rigidbody2D>("AnswerBoulder7" + right).isKinematic);
        Play.Do("wait 0.5");
        Assert.False(Play.Get<Rigidbody2D>("AnswerBoulder7" + right).isKinematic);
        Assert.True(Local("SideBoulderRight7").x < 10.5f);
        // The side boulder rolls in from local x 10.5. Its hit costs a life, 4 to 3, and parks it
        // at -100 until the respawn moves it back to 10.5 and resets the quiz.
        Play.Do("touch Player SideBoulderRight7");
        Assert.Equal(3, Play.Game.lives);
        Assert.Equal(-100f, Local("SideBoulderRight7").x);
        Play.Do("wait 2.1");
        Assert.Equal(10.5f, Local("SideBoulderRight7").x);
        Assert.False(Play.Get<TLTNScript>("Quiz7").activated);
    }

    [Fact]
    public void DarknessAndSoundMaskLaterStagesPanTheGhostAndDeathsDismember()
    {
        Play.Launch();
        Play.StartRun();
        Play.Reach(8);
        // LightTrigger8 turns on the player's light mask. From stage 9 the sprites show only
        // inside it, while stage 8 stays unmasked.
        Play.Do("touch Player LightTrigger8");
        Assert.Equal(1, Play.Save.halfComplete);
        Assert.True(Play.Game.thePlayer.playerMasks[0].enabled);
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, Play.Get<SpriteRenderer>("Ground9").maskInteraction);
        Assert.Equal(SpriteMaskInteraction.None, Play.Get<SpriteRenderer>("Ground8").maskInteraction);
        Assert.Equal("Eerie", Play.Game.musicObject.clip.name);
        Play.Do("touch Player Goal8", "press MovePlayerRight", "wait 5", "press MovePlayerStop");
        // After 5 s of walking, the ghost is 2 units to the player's right (Player.x − ghost9.x =
        // −2); at that distance it plays at volume 1/3, panned −2/3.
        float apart = At("Player").x - At("ghost9").x;
        Assert.Equal(-2f, apart, 1);
        Assert.Equal(1f / 3f, Play.Get<AudioSource>("ghost9").volume, 2);
        Assert.Equal(-2f / 3f, Play.Get<AudioSource>("ghost9").panStereo, 2);
        Play.Do("touch Player ghost9");
        Assert.True(Play.Get<AudioSource>("Scare9").isPlaying);
        Assert.Equal("NewDead", Play.Get<AudioSource>("Player").clip.name);
        Assert.False(Play.Get<SpriteRenderer>("Player").enabled);
        Assert.True(On("Limb00"));
        // A ghost death dismembers the player and takes about 4 s to respawn, between 3.9 s and
        // 4.1 s, against about 2 s for a spike.
        Play.Do("wait 3.9");
        Assert.False(Play.Game.thePlayer.isAlive);
        Play.Do("wait 0.2");
        Assert.True(Play.Game.thePlayer.isAlive);
    }

    [Fact]
    public void EndingShowsTheFinalStatsAndTheHiddenButtonsLeadToHorrorCreditsAndReplay()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 2.5");
        Play.Reach(13);
        // The one earlier death is what the final stats count. The back-to-menu button is still
        // hidden 60 s into the credits, and the game is marked complete by 70 s.
        Play.Do("touch Player CreditsTrigger", "wait 60");
        Assert.False(On("CreditsBackToMenu"));
        Play.Do("wait 10");
        Assert.True(Play.Save.isCompleted);
        Assert.Contains("Total Mati Kamu : 1 Kali\nNih Waktu Run Kamu : 00:03", Text("FinalStatText"));
        Assert.Contains("cannot press", Play.Do("press DoVerySpecial"));
        // DoVerySpecial becomes pressable only after DoSpecial1, DoSpecial2 and DoSpecial3 are
        // pressed. It starts the horror sequence, and 15 s later the menu returns with the credits
        // trigger back and the session's play time at 0.
        Play.Do("press DoSpecial1", "press DoSpecial2", "press DoSpecial3", "press DoVerySpecial", "wait 0.3");
        Assert.True(On("HorrorTile0"));
        Play.Do("wait 1");
        Assert.True(Play.Game.noiseSource.isPlaying);
        Assert.True(Play.Game.scratches.enabled);
        Assert.True(On("FinalFinalStatText"));
        Play.Do("wait 14");
        Assert.True(On("CreditsTrigger"));
        Assert.Equal(1f, Play.Game.openingCanvas.alpha);
        Assert.Equal(0f, PlayerPersistntData.Instance.timePlayed);
    }

    [Fact]
    public void SkinWindowChoosesAnUnlockedSkinForTheNextPlayer()
    {
        Play.Launch();
        // The host scene has no coupon codes, so they are added here; SATU, at index 1, unlocks
        // skin 1.
        PlayerData.Instance.couponCodes.AddRange(new[] { "NOL", "SATU" });
        Play.Do("press Openit", "wait 1", "press ShowContainerSkinWindow", "wait 0.5");
        Assert.Equal(0f, Local("SkinWindow").y);
        Assert.True(On("Locked1"));
        Assert.Contains("cannot press", Play.Do("press ChooseThisSkin1"));
        // Once skin 1 is unlocked, choosing it moves SelectSquare onto Skin1 and stores 1 under
        // chosenSkinID in PlayerPrefs.
        Play.Do("press ShowExtras", "type CouponField SATU", "press CheckCoupon", "press ChooseThisSkin1", "wait 0.5");
        Assert.Equal(At("Skin1"), At("SelectSquare"));
        Assert.Equal(1, PlayerPrefs.GetInt("chosenSkinID"));
        Play.Do("press DeanimateShowSkin", "wait 0.5");
        Assert.Equal(0f, Play.Find("Skin0").transform.localScale.x);
        Assert.Equal(-1000f, Local("SkinWindow").y);
        Play.Do("press StartExtreme0", "wait 1");
        // The next player takes its limbs from the chosen skin: its first limb is Limb10 here,
        // against Limb00 for the default skin in the darkness test.
        Assert.Equal("Limb10", Play.Game.thePlayer.limbs[0].name);
    }

    [Fact]
    public void CouponsAreWrongInTheHostSceneAndOwnCodesUnlockOnce()
    {
        Play.Launch();
        // Before any codes are added every coupon is wrong, and a failed check empties the field.
        Play.Do("press Openit", "wait 1", "press ShowExtras", "wait 0.5", "type CouponField SATU", "press CheckCoupon");
        Assert.Equal("Kode Kupon Salah, Wooo", Text("NotificationText"));
        Assert.Equal("", Play.Game.couponField.text);
        PlayerData.Instance.couponCodes.AddRange(new[] { "NOL", "SATU" });
        Play.Do("type CouponField SATU", "press CheckCoupon");
        Assert.Equal("Kode Kupon Benar ! Ciee~", Text("NotificationText"));
        Assert.True(Play.Save.unlockedSkins[1]);
        Assert.False(On("Locked1"));
        // A second claim of the same code is refused. After quit and a relaunch, skin 1 is still
        // unlocked, so the claim was saved.
        Play.Do("type CouponField SATU", "press CheckCoupon");
        Assert.Equal("Udah Pernah di Claim, Jan Iseng", Text("NotificationText"));
        Play.Do("quit");
        GameHost.Start();
        EngineLoop.Advance(5f);
        Assert.True(Play.Save.unlockedSkins[1]);
    }

    [Fact]
    public void PurchaseFailsUnpaidRestoreFindsNothingAndAReceiptUnlocksEverything()
    {
        Play.Launch();
        // With no receipt the purchase fails. Restore shows its processing notice at 3.4 s, and
        // the loop polls up to 12 times 0.1 s for the answer.
        Play.Do("press Openit", "wait 1", "press ShowContainerPurchaseContainer", "wait 0.5", "press PurchaseProduct");
        Assert.Equal("Pembelian Gagal !", Text("NotificationText"));
        Play.Do("wait 2", "press CheckRestore", "wait 3.4");
        Assert.Equal("Memproses Data, Tunggu Sebentar", Text("NotificationText"));
        for (int i = 0; i < 12 && Text("NotificationText").StartsWith("Memproses"); i++)
        {
            Play.Do("wait 0.1");
        }
        Assert.Equal("Anda Belum Membeli !\nBeli dong...", Text("NotificationText"));
        Assert.False(Play.Save.isPurchasing);
        // Giving the first product a receipt makes the next purchase succeed and unlock every
        // skin, chapter two and Locked2. StartNormal0 then gives 8 lives without the rewarded ad
        // the normal start otherwise needs.
        CodelessIAPStoreListener.Instance.StoreController.products.all[0].receipt = "paid";
        Play.Do("wait 2", "press PurchaseProduct");
        Assert.True(Play.Save.isPurchasing);
        Assert.DoesNotContain(false, Play.Save.unlockedSkins);
        Play.Do("wait 6", "press Openit", "wait 1");
        Assert.False(On("ChapterFader1"));
        Assert.False(On("Locked2"));
        Play.Do("press CheckReceipt");
        Assert.Equal("Data Pembelian Diupdate !", Text("NotificationText"));
        Play.Do("press StartNormal0", "wait 1");
        Assert.Equal(8, Play.Game.lives);
    }

    [Fact]
    public void ProfileKeepsDeathsOnTheDeviceAndInTheCloudSave()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 2.1");
        // Persist.period under the persistent data path holds the device copy of the profile, and
        // the relaunch reads the one death back from it.
        string saved = Path.Combine(Application.persistentDataPath, "Persist.period");
        GameHost.Start();
        EngineLoop.Advance(5f);
        Assert.Equal(1, Play.Save.deathInStage[0]);
        // Without that file the relaunch starts with no deaths, and signing out and back in
        // restores the death from the cloud save.
        File.Delete(saved);
        GameHost.Start();
        EngineLoop.Advance(5f);
        Assert.Equal(0, Play.Save.GetAllDeaths());
        Play.Do("press Openit", "wait 1", "press GPGLogout", "press GPGLogin");
        Assert.Equal(1, Play.Save.deathInStage[0]);
        // A file that is not a profile must load with no logged exception and leave an empty
        // profile.
        File.WriteAllBytes(saved, Play.Bytes(new List<string> { "not a profile" }));
        GameHost.Start();
        Assert.DoesNotContain("Exception", Play.Logged("wait 5", "press Openit", "wait 1", "quit"));
        Assert.Equal(0, Play.Save.GetAllDeaths());
    }

    [Fact]
    public void GooglePlayGamesButtonsSignInAndOutAndShowAchievementsAndLeaderboards()
    {
        Play.NewDevice();
        // refuseSignIn makes the fake platform reject sign-in, so GPGLogin shows a failure toast
        // and neither the logout button nor the notification canvas appears.
        PlayGamesPlatform.refuseSignIn = true;
        GameHost.Start();
        Play.Do("wait 5", "press Openit", "wait 1");
        Assert.False(On("GPGLogout"));
        Assert.Contains("Toast: Login Gagal!", Play.Logged("press GPGLogin"));
        Assert.False(On("GPGLogout") || On("NotificationCanvas"));
        PlayGamesPlatform.refuseSignIn = false;
        Play.Do("press GPGLogin");
        Assert.False(On("GPGLogin"));
        // Once signed in, the login achievement shows as unlocked and the profile picture gets a
        // texture within 0.1 s.
        string log = Play.Logged("press GPGAchievementShow", "press GPGLeaderboardShow", "press GetImageProfilePicture", "wait 0.1");
        Assert.Contains("achievements UI, unlocked: ACHIEVEMENT_ID_LOGIN", log);
        Assert.Contains("leaderboard UI", log);
        Assert.NotNull(Play.Get<RawImage>("ProfilePicture").texture);
        // Signed out, GPGAchievementShow opens nothing. Signing back in lets the extreme start add
        // one step to ACHIEVEMENT_ID_START_2.
        log = Play.Logged("press GPGLogout", "press GPGAchievementShow");
        Assert.Contains("Toast: Logout Sukses!", log);
        Assert.DoesNotContain("achievements UI", log);
        Assert.False(On("GPGLogout"));
        Play.Do("press GPGLogin", "press StartExtreme0", "wait 1");
        Assert.Equal(1, PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_START_2").CurrentSteps);
    }

    [Fact]
    public void PauseStopsTheRunEscapeResumesNoticesFadeExtrasSlideAndShareOpensTheLink()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1", "press ShowExtras", "wait 0.5");
        // ShowExtras toggles the container: the first press slides it to local y 185 and the
        // second back to 380, each within 0.5 s.
        Assert.Equal(185f, Local("ExtrasContainer").y, 1);
        Assert.Contains("OpenURL: http://fb.com/example-studio", Play.Logged("press GoToURL"));
        // The empty coupon check raises a notice that is gone within 1.1 s.
        Play.Do("press CheckCoupon");
        Assert.True(On("NotificationCanvas"));
        Play.Do("wait 1.1");
        Assert.False(On("NotificationCanvas"));
        Play.Do("press ShowExtras", "wait 0.5");
        Assert.Equal(380f, Local("ExtrasContainer").y, 1);
        // While paused, a second of MovePlayerRight leaves the player at Start0. Escape then
        // resumes without opening the exit offer, and the pending move carries the player right of
        // Start0.
        Play.Do("press StartExtreme0", "wait 1", "touch Player Ground0", "press Pause", "press MovePlayerRight", "wait 1");
        Assert.True(On("PauseFader"));
        Assert.Equal(At("Start0"), At("Player"));
        Play.Do("key Escape", "wait 1");
        Assert.False(On("PauseFader"));
        Assert.Equal(0f, Play.Find("ExitOfferContainer").transform.localScale.x);
        Assert.True(At("Player").x > At("Start0").x);
    }

    [Fact]
    public void SessionStatsSplitTimeByHalfAndAreReportedAndResetAtGameOver()
    {
        Play.Launch();
        Play.StartRun();
        PlayerPersistntData session = PlayerPersistntData.Instance;
        Play.Do("wait 1");
        // The 2 s of first-half time is about 1 s from Play.StartRun plus the 1 s wait, as in the
        // next-stage test. Reach(11) passes the half, so the last second counts for the second
        // half.
        Play.Reach(11);
        Play.Do("wait 1");
        Assert.Equal(2f, session.firstHalfPlayed, 1);
        Assert.Equal(1f, session.secondHalfPlayed, 1);
        Assert.Equal(3f, session.timePlayed, 1);
        // Four deaths in stage 11 end the four-life run and are counted under 11. 3 s after game
        // over the counts are reported to analytics and reset to zero, and one session and one try
        // are recorded.
        for (int i = 0; i < 4; i++)
        {
            Play.Do("touch Player Spike0", "wait 2.1");
        }
        Assert.Equal(4, session.sessionDeaths[11]);
        Assert.Equal(4, session.sessionTotalDeath);
        Play.Do("wait 3");
        Assert.Contains(Analytics.sent, e => e.StartsWith("Game Over Total Death Data {Stage Deaths : 11=4, Play Session : ="));
        Assert.Equal(0, session.sessionTotalDeath);
        Assert.Equal(0f, session.timePlayed);
        Assert.Equal(1, session.sessions);
        Assert.Equal(1, Play.Game.sessionTries);
    }

    [Fact]
    public void HelpersKeepValuesUnderTwoKeysAndTraceAndSwitchParts()
    {
        MultiKeyDictionary<string, int, string> values = new MultiKeyDictionary<string, int, string>();
        // Indexing an absent first key yields an inner map that takes the value, so one assignment
        // fills both levels; ContainsKey needs both keys present.
        values["a"][1] = "x";
        Assert.Equal("x", values["a"][1]);
        Assert.True(values.ContainsKey("a", 1));
        Assert.False(values.ContainsKey("a", 2) || values.ContainsKey("b", 1));
        Play.Launch();
        List<SpriteRenderer> sprites = new List<SpriteRenderer>();
        // TraceSpritePart adds the sprite renderers under Stage2, Block2b among them, to the
        // passed list, and ActivateGraphic with false disables them, as Ground2 shows.
        Tracer.TraceSpritePart(sprites, Play.Find("Stage2").transform);
        Assert.Contains(Play.Get<SpriteRenderer>("Block2b"), sprites);
        Tracer.ActivateGraphic(sprites, false);
        Assert.False(Play.Get<SpriteRenderer>("Ground2").enabled);
        List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        // TraceRBPart with ActivateRigid true likewise makes the stage's bodies, Boulder2 among
        // them, non-kinematic.
        Tracer.TraceRBPart(bodies, Play.Find("Stage2").transform);
        Tracer.ActivateRigid(bodies, true);
        Assert.False(Play.Get<Rigidbody2D>("Boulder2").isKinematic);
    }
}
