using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class PlayerDataTests
{
    static byte[] Bytes(object o)
    {
        MemoryStream ms = new MemoryStream();
        new BinaryFormatter().Serialize(ms, o);
        return ms.ToArray();
    }

    [Fact]
    public void ASavedProfileLoadsBackOnTheNextLaunch()
    {
        Play.Launch();
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 3", "touch Player Goal0");
        List<int> deaths = Play.Save.deathInStage;
        List<float> times = Play.Save.timeInStage;
        GameHost.Start();
        EngineLoop.Advance(5f);
        Assert.Equal(1, Play.Save.deathInStage[0]);
        Assert.Equal(deaths, Play.Save.deathInStage);
        Assert.Equal(times, Play.Save.timeInStage);
        Assert.True(Play.Save.hasPlayed);
    }

    [Fact]
    public void CloudBytesReplaceTheProfileOnlyWhileItHasNotPlayed()
    {
        Play.Launch();
        SavedData cloud = new SavedData();
        cloud.deathInStage[5] = 7;
        PlayerData.Instance.ByteArrayToProfile(Bytes(cloud));
        Assert.Equal(7, Play.Save.deathInStage[5]);
        Play.StartRun();
        Play.Do("touch Player Spike0", "wait 3");
        PlayerData.Instance.ByteArrayToProfile(Bytes(new SavedData()));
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
        Assert.False(Play.Save.unlockedSkins[1]);
    }
}
