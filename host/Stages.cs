/*
 * Lays out fourteen stages 25 units apart under one "Stages" root. It fills the controller's
 * per-stage lists (start places, angles, analytics trackers) in stage order, so index i in each
 * list is stage i. Helpers then place traps stage by stage. Trap makes a trigger box with
 * GeneralTrap, Triggered and Boulder make inactive killing objects that a trigger activates,
 * Sudden chains moving blocks, and Quiz builds the stage-7 question stage from text files on disk.
 * The light trigger and the quiz use the eerie clip and the main canvas, which GameScene sets
 * before calling Build.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

/// <summary>
/// Stages 0 to 13, 25 units apart, each with ground, a start place and a goal; chapter 2 begins at
/// stage 11 and stage 13 is the ending. Among them every trap and hazard, wired as its callers
/// expect.
/// </summary>
public static class Stages
{
    public static void Build(GameplayController gc, Transform prefabs)
    {
        Transform world = SceneParts.Make("Stages", null).transform;
        List<Transform> stages = new List<Transform>();
        gc.startPlaces = new List<Transform>();
        gc.angles = new List<float>();
        gc.stageAnalytics = new List<AnalyticsTracker>();
        for (int i = 0; i < 14; i++)
        {
            // Stage i sits at x = 25i, so Stage13 is at 325; everything below is placed in
            // stage-local coordinates.
            GameObject stage = SceneParts.Make("Stage" + i, world, 25f * i, 0f);
            stages.Add(stage.transform);
            AnalyticsTracker tracker = stage.AddComponent<AnalyticsTracker>();
            // Event names count from one, so Stage0 reports "Stage 1".
            tracker.eventName = "Stage " + (i + 1);
            gc.stageAnalytics.Add(tracker);
            // In every stage the ground lies at y -3, the start place at (-8, -2) and the goal at
            // (10, -2).
            SceneParts.Solid("Ground" + i, stage.transform, 0f, -3f, "Ground");
            gc.startPlaces.Add(SceneParts.Make("Start" + i, stage.transform, -8f, -2f).transform);
            gc.angles.Add(0f);
            // The last stage, 13, gets no goal; its end is the credits trigger built near the end
            // of this method.
            if (i < 13)
            {
                SceneParts.Solid("Goal" + i, stage.transform, 10f, -2f, "NextScene");
            }
        }

        // The debris template goes under the inactive prefabs root and is shared by the stage-2
        // boulder and the stage-5 rock.
        GameObject debris = SceneParts.Sprite("Debris", prefabs, 0f, 0f);

        GameObject spikeTrap = Trap("SpikeTrap0", stages[0], trapType.spike, false);
        spikeTrap.AddComponent<SpikeTriggerUp>().objectToMove = SceneParts.Solid("Spike0", spikeTrap.transform, -50f, -50f, "Killing");

        GameObject wall = SceneParts.Solid("Wall1", stages[1], 6f, -2f, "Wall");
        wall.AddComponent<SuddenWall>();
        // actionID differs per boulder: 0 here with no debris, and 3 on stage 2 with debris.
        Boulder("TriggerTrap1", "Boulder1", stages[1], 0, null);

        GameObject objectsTrap = Trap("TriggerObjectsTrap2", stages[2], trapType.triggerObjects, false);
        GameObject blockA = Triggered("Block2a", objectsTrap.transform);
        // Block2b is a child of Block2a and is switched back on, so it appears with its parent
        // when the trap activates Block2a, without being in the trap's list.
        Triggered("Block2b", blockA.transform).SetActive(true);
        objectsTrap.AddComponent<TriggerObjects>().objectToBeTriggered = new List<GameObject> { blockA, Triggered("Block2c", objectsTrap.transform) };
        GameObject animateTrap = Trap("AnimateTrap2", stages[2], trapType.animate, false);
        GameObject animated = SceneParts.Solid("AnimatedSpike2", stages[2], 3f, -2f, "Killing");
        animated.AddComponent<Animator>();
        animated.AddComponent<TrapWithAnimator>();
        animateTrap.AddComponent<TriggeringAnimation>().animatedGameObject = new List<GameObject> { animated };
        Boulder("TriggerTrap2", "Boulder2", stages[2], 3, debris);

        Trap("AppearTrap3", stages[3], trapType.appear, false).AddComponent<Appear>();
        // Built by hand rather than through Trap because it needs a polygon trigger instead of a
        // box; its GeneralTrap keeps isOnce at its default.
        GameObject dissapear = SceneParts.Sprite("DissapearTrap3", stages[3], 2f, -2f, "Trap");
        dissapear.AddComponent<PolygonCollider2D>().isTrigger = true;
        dissapear.AddComponent<GeneralTrap>().type = trapType.dissapear;
        dissapear.AddComponent<Dissapear>();
        // Trap puts the box at (2, -2) inside a base at (4, 0), so it starts at (6, -2) in stage
        // space, with target (4, 3) and timeTook 2.
        GameObject moveX = Trap("MoveXTrap3", SceneParts.Make("MoveXBase3", stages[3], 4f, 0f).transform, trapType.moveX, false);
        MoveToTarget loop = moveX.AddComponent<MoveToTarget>();
        loop.target = SceneParts.Make("MoveXTarget3", stages[3], 4f, 3f).transform;
        loop.timeTook = 2f;
        // The riding platform is a solid, non-trigger box tagged Trap with an empty Seat3 child;
        // its MoveToTarget keeps the default time.
        GameObject ride = SceneParts.Solid("Groundparent3", SceneParts.Make("GroundparentBase3", stages[3], 6f, -2f).transform, 0f, 0f, "Trap");
        ride.AddComponent<GeneralTrap>().type = trapType.moveX;
        SceneParts.Make("Seat3", ride.transform);
        MoveToTarget carry = ride.AddComponent<MoveToTarget>();
        carry.target = SceneParts.Make("GroundparentTarget3", stages[3], 9f, -2f).transform;

        // The second trigger is built first so the first can name it as its next move; the second
        // starts with its collider disabled and initiallyEnabled false.
        SuddenMove second = Sudden("SuddenTrigger4b", stages[4], 4f, SuddenActions.Shrink, false, null);
        Sudden("SuddenTrigger4", stages[4], 0f, SuddenActions.Jump, true, second);

        GameObject rockTrap = Trap("RockTrigger5", stages[5], trapType.triggerObject, false);
        // The rock starts at (2, 4), targets (2, -2) and stays inactive until the rock trigger
        // activates it; its extra killing trigger at (5, -2) also starts inactive.
        GameObject rock = SceneParts.Body("FallingRock5", SceneParts.Make("RockBase5", stages[5], 2f, 4f).transform, 0f, 0f, "Killing");
        rock.AddComponent<TriggeredObject>();
        rock.AddComponent<AfterEffects>().toBeInstantiated = new List<GameObject> { debris };
        MoveToTarget fall = rock.AddComponent<MoveToTarget>();
        fall.isLoop = false;
        fall.isShake = true;
        fall.isAudioEnabled = true;
        fall.timeTook = 2f;
        fall.target = SceneParts.Make("RockTarget5", stages[5], 2f, -2f).transform;
        fall.isTriggeringAnother = true;
        fall.anotherTrigger = SceneParts.Solid("AnotherTrigger5", stages[5], 5f, -2f, "Killing");
        fall.anotherTrigger.SetActive(false);
        rock.SetActive(false);
        rockTrap.AddComponent<TriggerObject>().objectToBeTriggered = rock;
        MoveToTargets patrol = SceneParts.Solid("Patrol5", SceneParts.Make("PatrolBase5", stages[5], 6f, 0f).transform, 0f, 0f, "Killing").AddComponent<MoveToTargets>();
        patrol.speed = 2f;
        // The patrol has two waypoints, both at y 2, from x 6 to x 8.
        patrol.target = new List<Transform> { SceneParts.Make("PatrolA5", stages[5], 6f, 2f).transform, SceneParts.Make("PatrolB5", stages[5], 8f, 2f).transform };

        // The ball is a kinematic killing body at (0, -2), with a trigger tagged Bouncing just
        // below it at y -3.
        GameObject ball = SceneParts.Body("Ball6", stages[6], 0f, -2f, "Killing");
        ball.AddComponent<BouncingBall>().startDelay = 1f;
        SceneParts.Solid("Bouncer6", stages[6], 0f, -3f, "Bouncing", true);
        SceneParts.Solid("Saw6", stages[6], 4f, -1f, "Killing").AddComponent<RotateStaticly>().speed = 90f;
        // The crate is an ordinary untagged solid carrying IgnoreKilling.
        SceneParts.Solid("Crate6", stages[6], 5f, -2f).AddComponent<IgnoreKilling>();

        // Only the stage-7 quiz is in the list; the call reads mainCanvas, so BuildMain must
        // already have run.
        gc.TLTNStages = new List<TLTNScript> { Quiz(stages[7], gc.mainCanvas.transform) };

        GameObject light = SceneParts.Solid("LightTrigger8", stages[8], 0f, -2f, "LightTrigger", true);
        LightTrigger trigger = light.AddComponent<LightTrigger>();
        trigger.changeMusic = true;
        // eerieClip must already be set here, and GameScene assigns it before calling Build.
        trigger.musicToBeSuddenlyReplaced = gc.eerieClip;
        trigger.affectedStages = new List<Transform> { stages[9], stages[10] };
        // The sound effect plays from an AudioSource on the trigger itself, which gets a
        // one-second placeholder clip on the next line.
        trigger.soundEffects = new List<AudioSource> { light.AddComponent<AudioSource>() };
        trigger.soundEffects[0].clip = SceneParts.Clip("LightSound", 1f);

        GameObject ghost = SceneParts.Body("ghost9", stages[9], 4f, -2f, "Killing");
        SoundPanEffect pan = ghost.AddComponent<SoundPanEffect>();
        // The ghost's own looping source from Body is started at build time, and the pan effect
        // starts with no other sources.
        pan.thisSource = ghost.GetComponent<AudioSource>();
        pan.thisSource.loop = true;
        pan.thisSource.Play();
        pan.sources = new List<AudioSource>();
        GhostSound scare = ghost.AddComponent<GhostSound>();
        scare.jumpScareSound = SceneParts.Make("Scare9", ghost.transform).AddComponent<AudioSource>();
        scare.jumpScareSound.clip = SceneParts.Clip("Scare", 1.5f);

        // On stage 13 the credits trigger takes the place of a goal.
        gc.creditsTrigger = SceneParts.Solid("CreditsTrigger", stages[13], 4f, -2f, "CreditsTrigger", true);
        gc.creditsAnimator = SceneParts.Make("Credits", stages[13]).AddComponent<Animator>();
        gc.endHorrorPlatforms = SceneParts.Make("HorrorPlatforms", stages[13]);
        gc.endHorrorTiles = new List<GameObject>();
        // Two tiles sit at x 0 and 3, y 2, and start inactive.
        for (int i = 0; i < 2; i++)
        {
            GameObject tile = SceneParts.Sprite("HorrorTile" + i, gc.endHorrorPlatforms.transform, 3f * i, 2f);
            tile.SetActive(false);
            gc.endHorrorTiles.Add(tile);
        }
    }

    static GameObject Trap(string name, Transform parent, trapType type, bool once)
    {
        // Every trap uses the same spot, (2, -2) from its parent, as a trigger box tagged Trap.
        GameObject trap = SceneParts.Solid(name, parent, 2f, -2f, "Trap", true);
        GeneralTrap general = trap.AddComponent<GeneralTrap>();
        general.type = type;
        general.isOnce = once;
        return trap;
    }

    static GameObject Triggered(string name, Transform parent)
    {
        // Blocks start at (1, 1) from their parent, killing and inactive until triggered.
        GameObject block = SceneParts.Solid(name, parent, 1f, 1f, "Killing");
        block.AddComponent<TriggeredObject>();
        block.SetActive(false);
        return block;
    }

    static void Boulder(string trapName, string name, Transform stage, int actionID, GameObject debris)
    {
        // Boulder traps fire only once; the boulder hangs 4 units above its trap, inactive, with a
        // dust particle child.
        GameObject trap = Trap(trapName, stage, trapType.triggerObject, true);
        GameObject boulder = SceneParts.Body(name, trap.transform, 0f, 4f, "Killing");
        SceneParts.Make("Dust" + name, boulder.transform).AddComponent<ParticleSystem>();
        boulder.AddComponent<TriggeredObject>();
        RegularBoulderBehaviour behaviour = boulder.AddComponent<RegularBoulderBehaviour>();
        behaviour.actionID = actionID;
        if (debris)
        {
            boulder.AddComponent<AfterEffects>().toBeInstantiated = new List<GameObject> { debris };
        }
        boulder.SetActive(false);
        trap.AddComponent<TriggerObject>().objectToBeTriggered = boulder;
    }

    static SuddenMove Sudden(string name, Transform stage, float x, SuddenActions action, bool enabled, SuddenMove next)
    {
        // The trigger sits at (x, -2), and its block starts at the initial position (x, 4) with
        // target (x, -1).
        GameObject trigger = SceneParts.Solid(name, stage, x, -2f, "SuddenTrigger", true);
        trigger.GetComponent<BoxCollider2D>().enabled = enabled;
        SuddenMove move = trigger.AddComponent<SuddenMove>();
        move.initialPosition = SceneParts.Make(name + "From", stage, x, 4f).transform;
        move.targetPosition = SceneParts.Make(name + "To", stage, x, -1f).transform;
        move.objectToBeMoved = SceneParts.Body(name + "Block", stage, x, 4f, "Killing");
        move.sActions = action;
        move.initiallyEnabled = enabled;
        move.afterMoveSuddenMove = next;
        return move;
    }

    static TLTNScript Quiz(Transform stage, Transform canvas)
    {
        TLTNScript quiz = SceneParts.Solid("Quiz7", stage, 0f, 0f, "Untagged", true).AddComponent<TLTNScript>();
        // The three files are read from a "Data" folder beside the program at build time; a
        // missing file makes File.ReadAllText throw and stops the build.
        string data = Path.Combine(System.AppContext.BaseDirectory, "Data");
        quiz.questionAudios = new List<AudioClip> { SceneParts.Clip("Question0", 2f), SceneParts.Clip("Question1", 2f) };
        quiz.questionAnswers = new List<TextAsset>
        {
            new TextAsset(File.ReadAllText(Path.Combine(data, "answers0.txt"))),
            new TextAsset(File.ReadAllText(Path.Combine(data, "answers1.txt")))
        };
        quiz.listOfCorrectAnswers = new TextAsset(File.ReadAllText(Path.Combine(data, "correct.txt")));
        Button mic = SceneParts.Press("PlayAudio", canvas, quiz.PlayAudio);
        // The audio button sits on the main canvas and starts non-interactable, so GameHost
        // refuses to press it until it is enabled.
        mic.interactable = false;
        quiz.micObject = mic.gameObject;
        quiz.centerTarget = SceneParts.Make("QuizCenter7", stage, 0f, 0f).transform;
        quiz.sideBoulders = new List<TLTNBoulder>();
        for (int i = 0; i < 2; i++)
        {
            // Index 0 is the right boulder and index 1 the left; both start at (0, -2) and their
            // IDs match their list index.
            GameObject side = SceneParts.Solid(i == 0 ? "SideBoulderRight7" : "SideBoulderLeft7", stage, 0f, -2f, "TLTNBoulder");
            side.AddComponent<AudioSource>().clip = SceneParts.Clip("Rolling", 2.5f);
            side.AddComponent<TLTNBoulder>().ID = i;
            quiz.sideBoulders.Add(side.GetComponent<TLTNBoulder>());
        }
        quiz.answerPlaces = new List<GameObject>();
        string[] pads = { "a", "b", "c" };
        for (int i = 0; i < pads.Length; i++)
        {
            // Pads a, b and c sit at x = 4i - 4, that is -4, 0 and 4, and each has a spawn point
            // and a boulder 7.5 units above it at y 5.
            GameObject pad = SceneParts.Solid("Answer7" + pads[i], stage, 4f * i - 4f, -2.5f, "Untagged", true);
            TLTNAnswer answer = pad.AddComponent<TLTNAnswer>();
            answer.coreTLTN = quiz;
            answer.answerText = SceneParts.WorldText("AnswerText7" + pads[i], pad.transform);
            answer.correctInCorrect = SceneParts.WorldText("Verdict7" + pads[i], pad.transform);
            answer.boulderSpawnPoint = SceneParts.Make("AnswerSpawn7" + pads[i], stage, 4f * i - 4f, 5f).transform;
            answer.boulder = SceneParts.Body("AnswerBoulder7" + pads[i], stage, 4f * i - 4f, 5f, "Killing");
            answer.effects = SceneParts.Make("AnswerEffect7" + pads[i], pad.transform).AddComponent<ParticleSystem>();
            quiz.answerPlaces.Add(pad);
        }
        // The IgnoreBoulder solid sits at x 8, beyond the third pad.
        SceneParts.Solid("IgnoreBoulder7", stage, 8f, -2f).AddComponent<IgnoreBoulder>();
        return quiz;
    }
}
