/*
 * Reads an optional text file stored beside the mod's assembly when the module loads, and takes a
 * whole number from its first line as the prosperity floor. If the file is missing or its value is
 * rejected, the default floor stays in place. For campaign games, it then registers the daily
 * behavior, which reads that shared static floor.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;

namespace TownProsperityFloor
{
    public class SubModule : MBSubModuleBase
    {
        private static readonly string ConfigFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TownProsperityFloor.txt");

        /// <summary>
        /// Default floor, kept when the file is absent, unreadable or out of range.
        /// </summary>
        public static int ProsperityFloor = 2000;

        protected override void OnGameStart(Game game, IGameStarter gameStarterObject)
        {
            if (!(game.GameType is Campaign))
                return;
            var campaignStarter = (CampaignGameStarter) gameStarterObject;
            campaignStarter.AddBehavior(new TownProsperityFloorBaseBehavior());
        }

        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();
            LoadConfig();
        }

        private static void LoadConfig()
        {
            if (!File.Exists(ConfigFilePath))
            {
                return;
            }

            try
            {
                // An empty file makes First throw, which the catch below absorbs.
                string firstLine = File.ReadLines(ConfigFilePath).First();
                if (firstLine.Trim().Length < 4)
                    return;
                // Takes the text after the last '=', so "floor=3000" yields "3000".
                string value = firstLine.Split('=').Last();
                // With no '=', Split returns the whole line, so equal lengths mean no key was
                // given.
                if (value == "" || value.Length == firstLine.Length)
                    return;
                int loadedValue = Convert.ToInt32(value);
                // Non-numeric text has already thrown; this keeps the floor within 1000 to 8000.
                if (loadedValue < 1000 || loadedValue > 8000)
                    return;
                ProsperityFloor = loadedValue;
            }
            catch
            {
                // Nothing
            }
        }
    }
}
