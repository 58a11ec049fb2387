/*
 * Loads the game's modules through ModuleManager without starting the screen, and works on the
 * handlers' data directly. Save writes the human, house and resource caches; Restart followed by
 * Load reads them back, which is how persistence is checked.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player's humans, houses and resources as the program loads them: configs from
    /// src/Resources, the tables from the saved preferences.
    /// </summary>
    public class PlayerDataTests : GameRun
    {
        private static ModuleManager Load()
        {
            ModuleManager modules = ConfigHandler<ModuleManager>.Instance;
            // LoadModules fills the handlers that Human, House and Resource read from, so it must
            // run before them.
            modules.LoadModules();
            return modules;
        }

        private static HumanData Human
        {
            get { return DataHandler<HumanDataHandler>.Instance.humanData; }
        }

        private static HouseData House(int id)
        {
            return DataHandler<HouseDataHandler>.Instance.houseDatas[id];
        }

        // ResourceDataHandler is internal to the game.
        private static ResourceData Resource(int id)
        {
            object handler = ConfigHandler<ModuleManager>.Instance.moduleDatas[EduModule.Resource];
            // The handler is held as an object and GetCacheData is looked up by name. If the
            // method is absent, GetMethod returns null and the Invoke call throws.
            return (ResourceData)handler.GetType().GetMethod("GetCacheData").Invoke(handler, new object[] { id });
        }

        private static void Save(ModuleManager modules)
        {
            // Only these three modules are saved, so changes to any other module are lost on
            // Restart.
            foreach (string key in new[] { EduModule.Human, EduModule.House, EduModule.Resource })
            {
                modules.moduleDatas[key].SaveCacheData();
            }
        }

        [Fact]
        public void AnUpgradeRaisesTheLevelAndTheNextCostAndStopsAtTheMaxLevel()
        {
            Load();
            double cost = Human.outputCost;
            double output = Human.output;
            float speed = Human.speed;

            // Output goes from level 1 to 3. A speed upgrade lowers the speed value, which the
            // test asserts.
            Human.upgradeOutput(2);
            Human.upgradeSpeed(1);

            Assert.Equal(3, Human.outputLevel);
            Assert.True(Human.outputCost > cost);
            Assert.True(Human.output > output);
            Assert.True(Human.speed < speed);
            Assert.False(Human.isOutputMaxLevel);

            // Asking for speedMaxLevel more levels overshoots, and the level must stop at
            // speedMaxLevel.
            Human.upgradeSpeed(Human.config.speedMaxLevel);
            Assert.Equal(Human.config.speedMaxLevel, Human.speedLevel);
            Assert.True(Human.isSpeedMaxLevel);
        }

        [Fact]
        public void AHumanUpgradeComesBackAfterARestart()
        {
            ModuleManager modules = Load();
            Human.upgradeOutput(2);
            // extraCount goes from 1 to 2, while speed stays at its starting level 1.
            Human.upgradeExtraCount(1);
            Save(modules);

            Restart();
            Load();
            Assert.Equal(3, Human.outputLevel);
            Assert.Equal(1, Human.speedLevel);
            Assert.Equal(2, Human.extraCountLevel);
        }

        [Fact]
        public void RebirthClearsTheHumansButTheHousesAndResourcesStay()
        {
            ModuleManager modules = Load();
            Human.upgradeOutput(2);
            House(2).unlock();
            Resource(2).ReloadCount(55);
            Save(modules);

            EventDataHandler events = DataHandler<EventDataHandler>.Instance;
            // Marking area "main" cleared is the rebirth. After Restart, human output returns to
            // level 1 while house 2 and resource 2's count of 55 remain.
            events.updateEventClearData(events.getEventData("main"), true);
            Restart();
            Load();

            Assert.Equal(1, Human.outputLevel);
            Assert.Equal(HouseStatus.Unlock, House(2).status);
            Assert.Equal(55, Resource(2).count);
        }
    }
}
