/*
 * Drives whole runs to check that the eighth death of a normal run shows game over, and that
 * chapter two's extreme start reaches stage 11 only after half completion or a purchase.
 */
using Xunit;

public class GameplayControllerTests
{
    [Fact]
    public void TheLastLifeEndsTheRunInGameOver()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1", "press DoShowGlobal", "wait 3", "press StartNormal0", "wait 1", "touch Player Ground0");
        // A normal start gives 8 lives, so seven deaths leave 1 and the eighth ends the run.
        for (int i = 1; i < 8; i++)
        {
            Play.Do("touch Player Spike0", "wait 2.5");
        }
        Assert.Equal(1, Play.Game.lives);
        Assert.False(Play.Find("GameOverText").activeSelf);
        Play.Do("touch Player Spike0", "wait 2.5");
        Assert.True(Play.Find("GameOverText").activeSelf);
    }

    [Fact]
    public void ChapterTwoStaysLockedUntilHalfCompleteOrAPurchase()
    {
        // Pass 0 unlocks nothing, pass 1 sets halfComplete and pass 2 sets isPurchasing, so only
        // the last two passes reach stage 11.
        for (int unlock = 0; unlock < 3; unlock++)
        {
            Play.Launch();
            Play.Save.halfComplete = unlock == 1 ? 1 : 0;
            Play.Save.isPurchasing = unlock == 2;
            Play.Do("press Openit", "wait 1", "press NextChapter", "wait 1", "press StartExtreme1", "wait 1");
            Assert.Equal(unlock > 0 ? 11 : 0, Play.Game.currentStage);
        }
    }
}
