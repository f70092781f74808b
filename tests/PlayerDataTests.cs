/*
 * Tests how the profile loads from bytes and how coupons are checked. Cloud bytes replace the
 * saved data on a fresh profile but not after a death. Coupon codes must match in case and length.
 */
using System.Collections.Generic;
using Xunit;

public class PlayerDataTests
{
    [Fact]
    public void CloudBytesReplaceTheProfileOnlyWhileItHasNotPlayed()
    {
        Play.Launch();
        SavedData cloud = new SavedData();
        cloud.deathInStage[5] = 7;
        PlayerData.Instance.ByteArrayToProfile(Play.Bytes(cloud));
        Assert.Equal(7, Play.Save.deathInStage[5]);
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 3");
        PlayerData.Instance.ByteArrayToProfile(Play.Bytes(new SavedData()));
        // The 7 cloud deaths plus the one spike death give 8, so the empty profile loaded after
        // playing was ignored.
        Assert.Equal(8, Play.Save.GetAllDeaths());
    }

    [Fact]
    public void CouponCodesMatchExactly()
    {
        Play.Launch();
        PlayerData.Instance.couponCodes = new List<string> { "NOL", "SATU" };
        foreach (string code in new[] { "satu", "SAT", "SATU ", "XSATU" })
        {
            Assert.Equal(couponStatus.wrong, PlayerData.Instance.CheckCouponCodes(code));
        }
        // None of the near-miss codes unlocks skin 1.
        Assert.False(Play.Save.unlockedSkins[1]);
    }
}
