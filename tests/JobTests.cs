using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job of the game, run from the host as a player runs it.
/// </summary>
public class JobTests
{
    [Fact]
    public void LaunchGoesThroughTheLoadingSceneToTheGameScene()
    {
        Play.Launch();
        Assert.NotNull(Play.Game);
        Assert.True(PlayerPersistntData.Instance.isLoggedInGPG);
        Assert.Null(Object.FindObjectOfType<LoadingScreenManager>());
    }
}
