/*
 * Checks that a light trigger given a mask index beyond the player's masks enables only mask 0.
 * Scene sprites must stay visible only inside the mask until some time after the credits trigger,
 * when their mask interaction is cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LightAndSoundTests
{
    [Fact]
    public void AMaskIdOutOfRangeFallsBackToMaskZeroAndSpritesShowInsideItUntilEnableLight()
    {
        Play.Launch();
        Play.StartRun();
        Play.Reach(8);
        // Index 5 is set before the touch so the trigger meets an out-of-range id.
        Play.Get<LightTrigger>("LightTrigger8").maskActiveID = 5;
        Play.Do("touch Player LightTrigger8");
        List<SpriteMask> masks = Play.Game.thePlayer.playerMasks;
        Assert.True(masks[0].enabled);
        Assert.False(masks[1].enabled);
        SpriteRenderer ghost = Play.Get<SpriteRenderer>("ghost9"), ground = Play.Get<SpriteRenderer>("Ground10");
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, ghost.maskInteraction);
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, ground.maskInteraction);
        Play.Reach(13);
        // Ten seconds after the credits trigger the ghost is still masked; only after 1.5 seconds
        // more do both sprites drop the mask.
        Play.Do("touch Player CreditsTrigger", "wait 10");
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, ghost.maskInteraction);
        Play.Do("wait 1.5");
        Assert.Equal(SpriteMaskInteraction.None, ghost.maskInteraction);
        Assert.Equal(SpriteMaskInteraction.None, ground.maskInteraction);
    }
}
