/*
 * Checks how play time and deaths are counted. Run time goes to firstHalfPlayed or
 * secondHalfPlayed according to the chapter started, and RecordDeath adds to both the session
 * count and the saved count.
 */
using UnityEngine.Analytics;
using Xunit;

public class PlayerPersistntDataTests
{
    static PlayerPersistntData P
    {
        get { return PlayerPersistntData.Instance; }
    }

    [Fact]
    public void PlayTimeGoesToTheHalfOfTheRunsStage()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("wait 2");
        Assert.True(P.firstHalfPlayed > 2f);
        Assert.Equal(0f, P.secondHalfPlayed);
        // Relaunching gives a new device, so both halves start at zero. halfComplete is set to 1
        // before the second chapter's start button is pressed.
        Play.Launch();
        Play.Save.halfComplete = 1;
        Play.Do("press Openit", "wait 1", "press NextChapter", "wait 1", "press StartExtreme1", "wait 3");
        Assert.True(P.secondHalfPlayed > 2f);
        Assert.Equal(0f, P.firstHalfPlayed);
    }

    [Fact]
    public void ADeathInALateStageIsRecorded()
    {
        Play.Launch();
        P.RecordDeath(25);
        Assert.Equal(1, P.sessionDeaths[25]);
        Assert.Equal(1, Play.Save.deathInStage[25]);
    }
}
