// Plays the game's part: loads the mod, starts a campaign and fires the daily event once a day.
using System;
using System.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TownProsperityFloor;

var mod = new LoadedSubModule();
mod.Load();
mod.Start();
foreach (string arg in args.Skip(1))
    Settlement.All.Add(new Settlement { IsTown = !arg.StartsWith("v:"), Prosperity = float.Parse(arg.Replace("v:", "")) });
for (int day = 1; day <= int.Parse(args[0]); day++)
{
    CampaignEvents.AfterDailyTickEvent.Invoke();
    Console.WriteLine($"Day {day}: " + string.Join(" ", Settlement.All.Select(settlement => settlement.Prosperity)));
}

class LoadedSubModule : SubModule
{
    public void Load() => OnSubModuleLoad();
    public void Start() => OnGameStart(new Game { GameType = new Campaign() }, new CampaignGameStarter());
}
