/*
 * Drives SubModule through the stub game classes and checks three behaviours: reading the floor
 * from TownProsperityFloor.txt beside the test binaries, hooking the daily tick only when the game
 * is a Campaign, and how each tick changes settlements.
 */
using System;
using System.IO;
using System.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TownProsperityFloor;
using Xunit;

public class LoadedSubModule : SubModule
{
    public void Load() => OnSubModuleLoad();
    public void Start(GameType type) => OnGameStart(new Game { GameType = type }, new CampaignGameStarter());
}

public class SubModuleTests
{
    public SubModuleTests()
    {
        // These statics outlive each test instance, so they are reset here; otherwise listeners
        // added by earlier tests would stay on the event and fire again.
        SubModule.ProsperityFloor = 2000;
        Settlement.All.Clear();
        CampaignEvents.AfterDailyTickEvent = new MbEvent();
    }

    [Theory]
    [InlineData("Floor=8000", 8000)]
    [InlineData("Floor=1000\nFloor=4000", 1000)]
    [InlineData("3000", 2000)]
    [InlineData("=50", 2000)]
    [InlineData("Floor=abc", 2000)]
    [InlineData("Floor=999", 2000)]
    [InlineData("Floor=8001", 2000)]
    [InlineData("", 2000)]
    [InlineData(null, 2000)]
    public void LoadReadsFloorFromFirstLine(string settings, int floor)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "TownProsperityFloor.txt");
        // When the case is null, no file is written, so the test checks that the default of 2000
        // holds when the settings file is absent.
        if (settings != null)
            File.WriteAllText(path, settings);
        try { new LoadedSubModule().Load(); }
        finally { File.Delete(path); }
        Assert.Equal(floor, SubModule.ProsperityFloor);
    }

    [Theory]
    [InlineData(true, 2000)]
    [InlineData(false, 1900)]
    public void CampaignStartRegistersDailyListener(bool campaign, float prosperity)
    {
        Settlement.All.Add(new Settlement { IsTown = true, Prosperity = 1900 });
        new LoadedSubModule().Start(campaign ? new Campaign() : new GameType());
        CampaignEvents.AfterDailyTickEvent.Invoke();
        Assert.Equal(prosperity, Settlement.All[0].Prosperity);
    }

    [Fact]
    public void DailyTickRaisesTownsBelowFloor()
    {
        Settlement.All.Add(new Settlement { IsTown = true, Prosperity = 1950 });
        Settlement.All.Add(new Settlement { IsTown = true, Prosperity = 2000 });
        Settlement.All.Add(new Settlement { Prosperity = 100 });
        new LoadedSubModule().Start(new Campaign());
        CampaignEvents.AfterDailyTickEvent.Invoke();
        // The town at 1950 is expected to end at 2050, above the floor, while the town already at
        // the floor and the non-town stay unchanged.
        Assert.Equal(new[] { 2050f, 2000, 100 }, Settlement.All.Select(settlement => settlement.Prosperity));
    }
}
