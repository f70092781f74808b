using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LightAndSoundTests
{
    static void GoTo(int stage)
    {
        while (Play.Game.currentStage < stage)
        {
            Play.Do("touch Player Goal" + Play.Game.currentStage);
        }
    }

    [Fact]
    public void AMaskIdOutOfRangeFallsBackToMaskZeroAndSpritesShowInsideItUntilEnableLight()
    {
        Play.Launch();
        Play.StartRun();
        GoTo(8);
        Play.Get<LightTrigger>("LightTrigger8").maskActiveID = 5;
        Play.Do("touch Player LightTrigger8");
        List<SpriteMask> masks = Play.Game.thePlayer.playerMasks;
        Assert.True(masks[0].enabled);
        Assert.False(masks[1].enabled);
        SpriteRenderer ghost = Play.Get<SpriteRenderer>("ghost9"), ground = Play.Get<SpriteRenderer>("Ground10");
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, ghost.maskInteraction);
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, ground.maskInteraction);
        GoTo(13);
        Play.Do("touch Player CreditsTrigger", "wait 10");
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, ghost.maskInteraction);
        Play.Do("wait 1.5");
        Assert.Equal(SpriteMaskInteraction.None, ghost.maskInteraction);
        Assert.Equal(SpriteMaskInteraction.None, ground.maskInteraction);
    }

    [Fact]
    public void GhostVolumeAndPanFollowTheDistanceOverTheRadius()
    {
        Play.Launch();
        Play.StartRun();
        GoTo(9);
        AudioSource ghost = Play.Get<AudioSource>("ghost9");
        Play.Do("press MovePlayerRight", "wait 5.25");
        Assert.InRange(ghost.volume, 0.47f, 0.53f);
        Assert.InRange(ghost.panStereo, -0.53f, -0.47f);
        Play.Do("wait 1.5");
        Assert.InRange(ghost.volume, 0.47f, 0.53f);
        Assert.InRange(ghost.panStereo, 0.47f, 0.53f);
    }
}
