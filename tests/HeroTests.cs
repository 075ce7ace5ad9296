/*
 * Tests Hero's save, stamina, star and purchase rules in the test process, with no scene involved.
 * The constructor points Application.persistentDataPath at a new temporary folder, and xUnit
 * builds a new instance for each test. Parallel runs are disabled because tests share that static
 * path and Hero.Myhero.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules that need no scene, through Hero with a temporary save folder.</summary>
public class HeroTests
{
    public HeroTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("hero").FullName;
    }

    [Fact]
    public void ASaveFileOfAnotherVersionOrAnEmptyOneIsReplacedByTheDefaults()
    {
        Hero old = new Hero();
        old.m_SP = 42;
        old.m_StarNumList[0][3].starNum = 2;
        // A save with a different m_Version is replaced by defaults: SP 100 and no stars.
        old.m_Version = "Version_0.1";
        old.save();
        Hero hero = new Hero();
        Assert.Equal(100, hero.m_SP);
        Assert.Equal(0, hero.m_StarNumList[0][3].starNum);

        // An empty save file also yields the defaults.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "HeroStatus.csv"), "");
        Assert.Equal(100, new Hero().m_SP);
    }

    [Fact]
    public void TheSavedOnlineAndOfflineTimesRestoreStaminaAtTheNextLoad()
    {
        Hero old = new Hero();
        old.m_SP = 50;
        // FILETIME counts 100 ns ticks, so this is 1500 s earlier. The next load restores 5
        // points: 50 becomes 55.
        old.m_OnLineTime = DateTime.Now.ToFileTimeUtc() - 1500 * 10000000L;
        old.save();
        Assert.Equal(55, new Hero().m_SP);
    }

    [Fact]
    public void StarsFollowTheRateAndTheBestResultIsKept()
    {
        Hero hero = new Hero();
        // Rates 0.5 to 1.0 map to stars 0, 1, 1, 2, 2, 3.
        Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, new[] { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f }.Select(hero.GetStarNum));

        hero.m_CurrentStage = 2;
        hero.CalculateBeforeSave(9);
        // The later, lower score of 6 leaves the stored 9 and 2 stars in place.
        hero.CalculateBeforeSave(6);
        Assert.Equal(2, hero.m_StarNumList[0][2].starNum);
        Assert.Equal(9, hero.m_StarNumList[0][2].questionCorrectNum);
    }

    [Fact]
    public void BuyItemCapsStaminaAt200AndItemsAt999()
    {
        Hero.Myhero.m_SP = 190;
        Hero.Myhero.m_itemNum = 990;
        // From 190 SP and 990 items, both purchases stop at the caps of 200 and 999, and further
        // purchases leave them there.
        Hero.Myhero.BuyItem(201);
        Hero.Myhero.BuyItem(102);
        Assert.Equal(200, Hero.Myhero.m_SP);
        Assert.Equal(999, Hero.Myhero.m_itemNum);
        Hero.Myhero.BuyItem(200);
        Hero.Myhero.BuyItem(100);
        Assert.Equal(200, Hero.Myhero.m_SP);
        Assert.Equal(999, Hero.Myhero.m_itemNum);
    }

    [Fact]
    public void GetSPRestoresNothingWhenThePointsWouldPass100()
    {
        Hero hero = new Hero();
        long now = DateTime.Now.ToFileTimeUtc();
        // With 1500 s offline and SP at 97, a 5-point restore would pass 100, so nothing is added.
        hero.m_OffLineTime = now - 1500 * 10000000L;
        hero.m_OnLineTime = now;
        hero.m_SP = 97;
        hero.GetSP();
        Assert.Equal(97, hero.m_SP);
    }

    [Fact]
    public void SetSPCDDataFormatsMinutesAndSeconds()
    {
        GameControl control = new GameObject("GameControl").AddComponent<GameControl>();
        // 305 s is 5 minutes 5 seconds, so the result is "05:05".
        Assert.Equal("05:05", control.SetSPCDData(305));
        Assert.Equal("10:00", control.SetSPCDData(600));
        Assert.Equal("00:09", control.SetSPCDData(9));
        Assert.Equal("00:00", control.SetSPCDData(0));
    }
}
