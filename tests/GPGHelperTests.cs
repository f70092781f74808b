using System;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using Xunit;

public class GPGHelperTests
{
    [Fact]
    public void SignedOutNothingIsSubmitted()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1", "press GPGLogout", "press StartExtreme0", "wait 1");
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            for (int i = 0; i < 11; i++)
            {
                Play.Do("touch Player Goal" + i);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(11, Play.Game.currentStage);
        Assert.DoesNotContain("Leaderboard", log.ToString());
        Assert.Empty(PlayGamesPlatform.Instance.scores);
    }

    [Fact]
    public void AnUnlockedAchievementIsNotIncremented()
    {
        Play.Launch();
        PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_DEATH_1", ok => { });
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 2.5");
        Assert.Equal(0, PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_DEATH_1").CurrentSteps);
        Assert.Equal(1, PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_DEATH_2").CurrentSteps);
    }

    [Fact]
    public void AFailedCloudReadLeavesTheProfile()
    {
        Play.Launch();
        SavedData mine = Play.Save;
        GPGHelper.Instance.LoadCallback(SavedGameRequestStatus.AuthenticationError, PlayerData.Instance.ProfileToByteArray());
        Assert.Same(mine, Play.Save);
    }
}
