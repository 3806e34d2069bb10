// Stand-in for the game's TaleWorlds assemblies: only the members the mod uses.
using System;
using System.Collections.Generic;
using TaleWorlds.Core;

namespace TaleWorlds.Core
{
    public interface IGameStarter { }
    public class GameType { }
    public class Game
    {
        public GameType GameType;
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected virtual void OnSubModuleLoad() { }
        protected virtual void OnGameStart(Game game, IGameStarter gameStarterObject) { }
    }
}

namespace TaleWorlds.CampaignSystem
{
    public class Campaign : GameType { }
    public interface IDataStore { }
    public abstract class CampaignBehaviorBase
    {
        public abstract void RegisterEvents();
        public abstract void SyncData(IDataStore dataStore);
    }
    public class CampaignGameStarter : IGameStarter
    {
        public void AddBehavior(CampaignBehaviorBase behavior) => behavior.RegisterEvents();
    }
    public class MbEvent
    {
        private readonly List<Action> listeners = new List<Action>();
        /// <summary>
        /// The owner argument is ignored in this stub, whereas the game's MbEvent keeps each
        /// listener's owner so listeners can later be removed by owner.
        /// </summary>
        public void AddNonSerializedListener(object owner, Action action) => listeners.Add(action);
        public void Invoke() => listeners.ForEach(listener => listener());
    }
    public static class CampaignEvents
    {
        public static MbEvent AfterDailyTickEvent = new MbEvent();
    }
    public class Settlement
    {
        public static List<Settlement> All = new List<Settlement>();
        public bool IsTown;
        public float Prosperity;
    }
}
