/*
 * Checks that user levels are kept apart per area, and that level and trial thresholds unlock
 * systems. Both tests load every module first. The first test switches area by writing
 * currentSceneName to the user defaults and reloading the user module by prefix. The second
 * listens for UnlockSystem notifications, then restarts to read the saved unlocks back.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The data modules as the program loads them: configs from src/Resources, the player's tables
    /// from the saved preferences.
    /// </summary>
    public class DataModuleTests : GameRun
    {
        private static ModuleManager Load()
        {
            ModuleManager modules = ConfigHandler<ModuleManager>.Instance;
            modules.LoadModules();
            return modules;
        }

        [Fact]
        public void EachAreaKeepsItsOwnLevel()
        {
            ModuleManager modules = Load();
            GameUserData user = DataHandler<UserDataHandler>.Instance.GameUserData;
            // The main area is raised to level 100 and saved before the area switches. event1 then
            // reads 1 while main still reads 100, which shows each area's level is stored apart.
            user.testSetMaxLevel();
            user.addLevel(0);
            modules.moduleDatas[EduModule.User].SaveCacheData();

            Common.SetStringToUserDefaults("event1", "currentSceneName");
            modules.moduleDatas[EduModule.User].ReloadUserDataByPrefix();
            Assert.Equal(1, DataHandler<UserDataHandler>.Instance.GameUserData.userLevel);

            Common.SetStringToUserDefaults("main", "currentSceneName");
            modules.moduleDatas[EduModule.User].ReloadUserDataByPrefix();
            Assert.Equal(100, DataHandler<UserDataHandler>.Instance.GameUserData.userLevel);
        }

        [Fact]
        public void ReachingALevelUnlocksItsSystemsOnceAndTheUnlockIsSaved()
        {
            Load();
            var posted = new List<string>();
            NotificationCenter.Default.Register("UnlockSystem", this, msg => posted.Add((string)msg.Source));
            UnlockSystemDataHandler unlock = DataHandler<UnlockSystemDataHandler>.Instance;

            // Running the level-5 check twice still posts each of the three systems once, in this
            // order, so a repeated check posts nothing new. earn stays locked at level 5.
            unlock.checkUnlockSystemByLevel(5);
            unlock.checkUnlockSystemByLevel(5);

            Assert.Equal(new[] { "signTask", "adLeftBtn", "adTapHouse" }, posted);
            Assert.True(unlock.isSystemUnlocked("adTapHouse"));
            Assert.False(unlock.isSystemUnlocked("earn"));

            unlock.checkUnlockSystemByTrialCount(3);
            Assert.True(unlock.isSystemUnlocked("rank"));

            unlock.SaveCacheData();
            Restart();
            Load();
            Assert.True(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("adTapHouse"));
            Assert.False(DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("earn"));
        }
    }
}
