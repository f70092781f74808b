/*
 * Checks SavedData both directly and through the title. A new profile unlocks only skin 0 and has
 * 30 death slots and 30 time slots. Completion keeps the lowest time for each part, and totals add
 * every stage. A purchase unlocks all skins and chapters and survives a profile reload.
 */
using System;
using System.Linq;
using Xunit;

public class SavedDataTests
{
    [Fact]
    public void ANewProfileHasSkinZeroAloneAndThirtySlots()
    {
        Play.Launch();
        Play.Do("press Openit", "wait 1");
        Assert.False(Play.Find("Locked0").activeSelf);
        Assert.True(Play.Find("Locked1").activeSelf && Play.Find("Locked2").activeSelf);
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 30).Where(i => Play.Save.unlockedSkins[i]));
        Assert.Equal(30, Play.Save.deathInStage.Count);
        Assert.Equal(30, Play.Save.timeInStage.Count);
    }

    [Fact]
    public void CompletingKeepsTheFastestTime()
    {
        SavedData d = new SavedData();
        // The times come in as 50, 70, 30 and 40. The result 30, 31, 32 shows that a slower time
        // never replaces a faster one, even when it arrives later.
        foreach (float t in new[] { 50f, 70f, 30f, 40f })
        {
            d.CompleteFirstHalf(t);
            d.CompleteSecondHalf(t + 1);
            d.CompleteThrough(t + 2);
        }
        Assert.Equal(new[] { 30f, 31f, 32f }, new[] { d.fastestFirstHalf, d.fastestSecondHalf, d.fastestThrough });
        Assert.True(d.firstHalfComplete && d.secondHalfComplete);
    }

    [Fact]
    public void TotalsSumEveryStage()
    {
        SavedData d = new SavedData();
        d.deathInStage[0] = 2;
        d.deathInStage[29] = 3;
        d.timeInStage[0] = 90.5f;
        d.timeInStage[29] = 30f;
        Assert.Equal(5, d.GetAllDeaths());
        // The first and last slots give 90.5 + 30 = 120.5 seconds, which shows both ends of the
        // range are summed.
        Assert.Equal(TimeSpan.FromSeconds(120.5), d.GetTimeFormattedNoConvert());
    }

    [Fact]
    public void APurchaseUnlocksEverySkinAndTheChaptersAndIsSaved()
    {
        Play.Launch();
        Play.Save.DoPurchase();
        // The profile is reloaded after DoPurchase, so the assertions read back what was stored.
        PlayerData.Instance.LoadPlayerProfile();
        Assert.True(Play.Save.isPurchasing);
        Assert.All(Play.Save.unlockedSkins, u => Assert.True(u));
        // halfComplete is expected to equal maxHalf, which leaves every chapter open.
        Assert.Equal(PlayerPersistntData.Instance.maxHalf, Play.Save.halfComplete);
    }
}
