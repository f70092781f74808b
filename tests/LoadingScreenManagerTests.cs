/*
 * Drives the loading scene in two cases. With sceneToLoad at -1 it stays in the Loading scene with
 * the fade overlay off. After a replay from a finished run it reaches the Game scene without
 * signing the player in.
 */
using GooglePlayGames;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingScreenManagerTests
{
    [Fact]
    public void WithNoSceneAskedForItLoadsNothing()
    {
        Play.Launch();
        LoadingScreenManager.sceneToLoad = -1;
        SceneManager.LoadScene(1);
        Play.Do("wait 5");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.False(Play.Find("FadeOverlay").activeSelf);
    }

    [Fact]
    public void BackFromARunItDoesNotSignIn()
    {
        Play.Launch();
        // Logging out before the run leaves the player signed out, so the final check shows that
        // the replay path does not sign in again.
        Play.Do("press Openit", "wait 1", "press GPGLogout", "press StartExtreme0", "wait 1", "touch Player CreditsTrigger", "wait 70", "press Replay", "wait 1");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Play.Do("wait 5");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.False(PlayGamesPlatform.Instance.localUser.authenticated);
    }
}
