/*
 * Once per campaign day, after the daily tick, raises every town whose prosperity is below the
 * configured floor by 100.
 */
using System;
using TaleWorlds.CampaignSystem;

namespace TownProsperityFloor
{
    internal class TownProsperityFloorBaseBehavior : CampaignBehaviorBase
    {
        #region Methods

        public override void RegisterEvents()
        {
            CampaignEvents.AfterDailyTickEvent.AddNonSerializedListener(this, AddProsperityToTowns);
        }

        private Random rnd = new Random();

        private void AddProsperityToTowns()
        {
            foreach (Settlement settlement in Settlement.All)
            {
                if (settlement.IsTown)
                {
                    // Steps are fixed, so a town can overshoot the floor: with a floor of 2000, a
                    // town at 1950 becomes 2050.
                    if (settlement.Prosperity < SubModule.ProsperityFloor)
                        settlement.Prosperity += 100;
                }
            }
        }

        #endregion

        /// <summary>
        /// Saves nothing, so the floor comes only from the config on each load.
        /// </summary>
        public override void SyncData(IDataStore dataStore)
        {
        }
    }
}
