using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayControllerTests
{
    [Theory]
    [InlineData("StartExtreme0", 4)]
    [InlineData("StartNormal0", 8)]
    public void TheLastLifeEndsTheRunInGameOver(string start, int lives)
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1", "press DoShowGlobal", "wait 3", "press " + start, "wait 1", "touch Player Ground0");
        for (int i = 1; i < lives; i++)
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
        for (int unlock = 0; unlock < 3; unlock++)
        {
            Play.Launch();
            Play.Save.halfComplete = unlock == 1 ? 1 : 0;
            Play.Save.isPurchasing = unlock == 2;
            Play.Do("press Openit", "wait 1", "press NextChapter", "wait 1", "press StartExtreme1", "wait 1");
            Assert.Equal(unlock > 0 ? 11 : 0, Play.Game.currentStage);
        }
    }

    [Fact]
    public void EscapeOffersExitInTheMenuAndPausesARun()
    {
        Play.Launch();
        Transform offer = Play.Find("ExitOfferContainer").transform;
        Play.Do("key Escape", "wait 0.5");
        Assert.Equal(1f, offer.localScale.x);
        Play.Do("key Escape", "wait 0.5");
        Assert.Equal(0f, offer.localScale.x);
        Play.StartRun();
        Play.Do("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Find("PauseFader").activeSelf);
        Play.Do("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, offer.localScale.x);
    }

    [Fact]
    public void ACouponAnswersWrongRightThenAlready()
    {
        Play.Launch();
        PlayerData.Instance.couponCodes = new List<string> { "NOL", "SATU" };
        Play.Do("press Openit", "wait 1", "press ShowExtras", "wait 1");
        Assert.Equal("Kode Kupon Salah, Wooo", Coupon("DUA"));
        Assert.True(Play.Find("Locked1").activeSelf);
        Assert.Equal("Kode Kupon Benar ! Ciee~", Coupon("SATU"));
        Assert.False(Play.Find("Locked1").activeSelf);
        Assert.Equal("Udah Pernah di Claim, Jan Iseng", Coupon("SATU"));
    }

    static string Coupon(string code)
    {
        Play.Do("type CouponField " + code, "press CheckCoupon");
        string said = Play.Get<Text>("NotificationText").text;
        Play.Do("wait 2.5");
        return said;
    }
}
