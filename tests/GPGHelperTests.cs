/*
 * Checks the game's Google Play Games handling. A signed-out run through eleven stages posts no
 * scores. An already unlocked achievement takes no further steps while the next one does. Failed
 * cloud open or read callbacks keep the loaded profile object.
 */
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
        // Touching Goal0 to Goal10 clears the first eleven stages, the point where the signed-in
        // next-stage test gets a chapter time posted.
        string[] goals = new string[11];
        for (int i = 0; i < 11; i++)
        {
            goals[i] = "touch Player Goal" + i;
        }
        string log = Play.Logged(goals);
        Assert.Equal(11, Play.Game.currentStage);
        Assert.DoesNotContain("Leaderboard", log);
        Assert.Empty(PlayGamesPlatform.Instance.scores);
    }

    [Fact]
    public void AnUnlockedAchievementIsNotIncremented()
    {
        Play.Launch();
        PlayGamesPlatform.Instance.UnlockAchievement("ACHIEVEMENT_ID_DEATH_1", ok => { });
        Play.StartRun();
        // The first death steps DEATH_2 and leaves the unlocked DEATH_1 at 0.
        Play.Do("touch Player Spike0", "wait 2.5");
        Assert.Equal(0, PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_DEATH_1").CurrentSteps);
        Assert.Equal(1, PlayGamesPlatform.Instance.GetAchievement("ACHIEVEMENT_ID_DEATH_2").CurrentSteps);
    }

    [Fact]
    public void AFailedCloudOpenOrReadLeavesTheProfile()
    {
        Play.Launch();
        SavedData mine = Play.Save;
        GPGHelper.Instance.LoadCallback(SavedGameRequestStatus.AuthenticationError, PlayerData.Instance.ProfileToByteArray());
        Assert.Same(mine, Play.Save);
        // Both the load and the save branch of SavedGameOpened get a failing status and a null
        // game.
        foreach (bool load in new[] { true, false })
        {
            GPGHelper.Instance.IsLoad = load;
            GPGHelper.Instance.SavedGameOpened(SavedGameRequestStatus.AuthenticationError, null);
        }
        Assert.Same(mine, Play.Save);
    }
}
