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

    [Fact]
    public void TheGameOverReportNamesOnlyStagesWithDeaths()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 2.5");
        for (int i = 0; i < 6; i++)
        {
            Play.Do("touch Player Goal" + i);
        }
        for (int i = 0; i < 3; i++)
        {
            Play.Do("touch Player Saw6", "wait 2.5");
        }
        Assert.Contains(Analytics.sent, e => e.StartsWith("Game Over Total Death Data {Stage Deaths : 0=1, Stage Deaths : 6=3, Play Session : ="));
    }
}
