using UnityEngine;
using Xunit;

public class TrapTests
{
    static bool Armed(string name)
    {
        return Play.Get<Collider2D>(name).enabled;
    }

    [Fact]
    public void AOneShotTrapHidesAndComesBackOnRestore()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("touch Player SpikeTrap0", "touch Player Goal0", "touch Player TriggerTrap1");
        Assert.True(Play.Get<SpriteRenderer>("SpikeTrap0").enabled);
        Assert.False(Armed("TriggerTrap1") || Play.Get<SpriteRenderer>("TriggerTrap1").enabled);
        Play.Do("touch Player Boulder1", "wait 2.5");
        Assert.True(Armed("TriggerTrap1") && Play.Get<SpriteRenderer>("TriggerTrap1").enabled);
    }

    [Fact]
    public void SuddenMovesChainJumpShrinkAndRestore()
    {
        Play.Launch();
        Play.StartRun();
        Transform first = Play.Find("SuddenTrigger4Block").transform, second = Play.Find("SuddenTrigger4bBlock").transform;
        Play.Do("touch Player SuddenTrigger4", "wait 0.8");
        Assert.False(Armed("SuddenTrigger4") || Armed("SuddenTrigger4b"));
        Assert.Equal(-1f, first.position.y, 3);
        Play.Do("wait 0.4");
        Assert.True(Armed("SuddenTrigger4b"));
        Play.Do("touch Player SuddenTrigger4b", "wait 4");
        Assert.False(first.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(7f, first.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(Vector3.one, first.localScale);
        Assert.True(second.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(0.75f, second.localScale.x, 3);
        Play.Do("touch Player SuddenTrigger4Block", "wait 2.5");
        Assert.True(Armed("SuddenTrigger4") && !Armed("SuddenTrigger4b"));
        Assert.Equal(new[] { 4f, 4f }, new[] { first.position.y, second.position.y });
        Assert.Equal(Vector3.one, second.localScale);
        Assert.True(first.GetComponent<Rigidbody2D>().isKinematic);
    }
}
