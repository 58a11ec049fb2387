/*
 * Checks the progress modules against the shipped config by loading them through the ModuleManager
 * instance, acting on the objects the data handlers expose and asserting on their state. The tests
 * that check saving all follow the same order. They save each touched module's cache, call Restart
 * from GameRun and call Load again. Then they read every handler's Instance afresh instead of
 * reusing objects taken before the restart. The Area listener at the end gives the trial group the
 * few values it asks for, so trials can be rebuilt without a scene.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player's progress modules (disasters, sign-in, tasks, honors, trials) as the program
    /// loads them.
    /// </summary>
    public class ProgressModuleTests : GameRun
    {
        /// <summary>
        /// Tests call this before reading any DataHandler Instance, and again after each Restart so
        /// the modules are read back from saved data.
        /// </summary>
        private static ModuleManager Load()
        {
            ModuleManager modules = ConfigHandler<ModuleManager>.Instance;
            modules.LoadModules();
            return modules;
        }

        /// <summary>
        /// One speed upgrade must leave level 2 at a higher cost. An upgrade by 1000 must stop at
        /// the config's maxLevel rather than overshoot. Saving only the Disaster module is enough
        /// for both the speed level and the count to survive the restart.
        /// </summary>
        [Fact]
        public void ADisasterUpgradeRaisesLevelAndNextCostStopsAtMaxLevelAndComesBackAfterARestart()
        {
            ModuleManager modules = Load();
            DisasterData first = DataHandler<DisasterDataHandler>.Instance.disasterDatas[1];
            Assert.Equal(1, first.count);

            double cost = first.speedData.cost;
            first.upgradeLevel("speed");
            Assert.Equal(2, first.speedData.level);
            Assert.True(first.speedData.cost > cost);

            first.upgradeLevel("speed", 1000);
            Assert.Equal(first.speedConfig.maxLevel, first.speedData.level);
            Assert.True(first.isSpeedMaxLevel);
            // Count goes from 1 to 2 here, which the check after the restart reads back.
            first.upgradeLevel("count");

            modules.moduleDatas[EduModule.Disaster].SaveCacheData();
            Restart();
            Load();
            DisasterData saved = DataHandler<DisasterDataHandler>.Instance.disasterDatas[1];
            Assert.Equal(saved.speedConfig.maxLevel, saved.speedData.level);
            Assert.Equal(2, saved.count);
        }

        /// <summary>
        /// Setting the scene name in user defaults to event1 and reloading by prefix must swap
        /// disasters 1 to 3 for 4 to 6, make the first event-task disaster id 16 and give the space
        /// skill id 2.
        /// </summary>
        [Fact]
        public void EachAreaHasItsOwnDisastersAndSpaceSkill()
        {
            ModuleManager modules = Load();
            Assert.Equal(new[] { 1, 2, 3 }, DataHandler<DisasterDataHandler>.Instance.disasterDataArray.Select(d => d.id));

            Common.SetStringToUserDefaults("event1", "currentSceneName");
            // Both modules are reloaded with config first and then user data.
            foreach (string module in new[] { EduModule.Disaster, "space" })
            {
                modules.moduleDatas[module].ReloadConfigByPrefix();
                modules.moduleDatas[module].ReloadUserDataByPrefix();
            }
            DisasterDataHandler disasters = DataHandler<DisasterDataHandler>.Instance;
            Assert.Equal(new[] { 4, 5, 6 }, disasters.disasterDataArray.Select(d => d.id));
            Assert.Equal(16, disasters.eventTaskDisasterDataArray[0].id);
            Assert.Equal(2, DataHandler<SpaceDataHandler>.Instance.spaceConfig.skill.id);
        }

        /// <summary>
        /// Each reward kind must return true from claimReward once, false after that, and false
        /// again after a save and restart. The task only becomes claimable after statCount has been
        /// called watchAds.count times.
        /// </summary>
        [Fact]
        public void ASignInDayATaskRoundAndAnHonorLevelAreClaimedOnceAndStayClaimedAfterARestart()
        {
            ModuleManager modules = Load();
            SignData day = DataHandler<SignDataHandler>.Instance.signGroup.canClaimData;
            Assert.Equal(1, day.id);
            Assert.True(day.claimReward());
            Assert.False(day.claimReward());

            TaskGroupData tasks = DataHandler<TaskDataHandler>.Instance.taskGroup;
            TaskData watchAds = tasks.taskDatas[TaskType.WatchAds];
            Assert.False(watchAds.claimReward());
            for (int i = 0; i < watchAds.count; i++)
            {
                tasks.statCount(TaskType.WatchAds);
            }
            Assert.True(watchAds.claimReward());
            Assert.False(watchAds.claimReward());

            HonorGroupData honors = DataHandler<HonorDataHandler>.Instance.honorGroup;
            honors.statCount(HonorType.UnlockArea, new HonorParameters(2));
            HonorData unlockArea = honors.honorDatas[5];
            Assert.True(unlockArea.claimReward());
            // After setNextClaim the count from area 2 must not meet the next level, so the next
            // claim returns false.
            unlockArea.setNextClaim();
            Assert.False(unlockArea.claimReward());

            // Each module is saved on its own, and only these three are saved for the claims to
            // outlive the restart.
            foreach (string module in new[] { EduModule.Sign, EduModule.Task, EduModule.Honor })
            {
                modules.moduleDatas[module].SaveCacheData();
            }
            Restart();
            Load();
            Assert.False(DataHandler<SignDataHandler>.Instance.signGroup.signDatas[1].claimReward());
            Assert.False(DataHandler<TaskDataHandler>.Instance.taskGroup.taskDatas[TaskType.WatchAds].claimReward());
            Assert.False(DataHandler<HonorDataHandler>.Instance.honorGroup.honorDatas[5].claimReward());
        }

        /// <summary>
        /// The group starts dirty and needs a listener before reloadTrialDataByDirty builds the
        /// current trial, which must be KillHuman. With a targetCount of 10, for example, 9 kills
        /// pay nothing, the 10th completes the trial and the 11th must not pay again. That leaves
        /// the gems at the config gem once, completeCount at 1 and the group in Cooldown.
        /// </summary>
        [Fact]
        public void ATrialCompletesFromItsStatAndPaysItsGemOnce()
        {
            Load();
            TrialGroupData trials = DataHandler<TrialDataHandler>.Instance.trialGroup;
            Assert.True(trials.reloadTrialDataDirty);
            trials.listener = new Area();
            trials.reloadTrialDataByDirty();
            double gems = 0;
            // A second payment would show here as twice the config gem.
            trials.onTrialCompleteEvent += trial => gems += trial.config.gem;

            TrialConfig killHuman = trials.trialData.config;
            Assert.Equal(TrialType.KillHuman, killHuman.type);
            trials.statCount(TrialType.KillHuman, new TrialParameters(trials.trialData.targetCount - 1));
            Assert.Equal(0, gems);
            trials.statCount(TrialType.KillHuman, TrialParameters.Default);
            trials.statCount(TrialType.KillHuman, TrialParameters.Default);

            Assert.Equal(killHuman.gem, gems);
            Assert.Equal(1, trials.completeCount);
            Assert.Equal(TrialGroupStatus.Cooldown, trials.status);
        }

        /// <summary>
        /// Loads the modules under this zone and checks that each next reset time, shown at +8,
        /// falls 1 to 2 seconds after local midnight; a reset worked out with the 1970 offset would
        /// land half an hour away and fall outside that range.
        /// </summary>
        [Fact]
        public void TheSignInAndTaskDaysEndAtLocalMidnightWhereTheOffsetDiffersFromThatOf1970()
        {
            // Singapore kept +7:30 in 1970 and +8 now.
            string zone = System.Environment.GetEnvironmentVariable("TZ");
            System.Environment.SetEnvironmentVariable("TZ", "Asia/Singapore");
            // ClearCachedData makes TimeZoneInfo read TZ again; otherwise the zone cached before
            // the change would still be used.
            System.TimeZoneInfo.ClearCachedData();
            try
            {
                Load();
                foreach (int target in new[] { DataHandler<SignDataHandler>.Instance.signGroup.targetTime, DataHandler<TaskDataHandler>.Instance.taskGroup.targetTime })
                {
                    System.DateTimeOffset local = System.DateTimeOffset.FromUnixTimeSeconds(target).ToOffset(System.TimeSpan.FromHours(8));
                    Assert.InRange(local.TimeOfDay.TotalSeconds, 1, 2);
                }
            }
            finally
            {
                // Restores the previous TZ, which is null if it was unset, and clears the cache
                // again so later tests see the old zone.
                System.Environment.SetEnvironmentVariable("TZ", zone);
                System.TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>
        /// Appends an id 99 entry to the list in each cached dictionary, then saves and restarts.
        /// After loading, id 99 must be gone while honor 5 is still there, so ids the config lacks
        /// are dropped and known ones are kept.
        /// </summary>
        [Fact]
        public void ASaveFromAnOlderConfigDropsTheHonorsAndTasksTheConfigNoLongerLists()
        {
            ModuleManager modules = Load();
            ((List<object>)DataHandler<HonorDataHandler>.Instance.honorGroup.toCacheData()["list"]).Add(new Dictionary<string, object> { { "id", 99 } });
            ((List<object>)DataHandler<TaskDataHandler>.Instance.taskGroup.toCacheData()["list"]).Add(new Dictionary<string, object> { { "id", 99 } });
            modules.moduleDatas[EduModule.Honor].SaveCacheData();
            modules.moduleDatas[EduModule.Task].SaveCacheData();
            Restart();
            Load();
            Assert.False(DataHandler<HonorDataHandler>.Instance.honorGroup.honorDatas.ContainsKey(99));
            Assert.True(DataHandler<HonorDataHandler>.Instance.honorGroup.honorDatas.ContainsKey(5));
            Assert.False(DataHandler<TaskDataHandler>.Instance.taskGroup.taskDatas.ContainsKey(99));
        }

        /// <summary>
        /// What the area tells the trials (EducationData's part): level 1, the owned disasters.
        /// </summary>
        private sealed class Area : ITrialGroupListener
        {
            /// <summary>
            /// Never filled, so trialDisasters always returns this same empty list.
            /// </summary>
            private readonly List<DisasterData> _disasters = new List<DisasterData>();

            /// <summary>
            /// Fixed answers: level 1, no total gold, unit gold 1 and one unlocked house.
            /// </summary>
            public int trialUserLevel() => 1;

            /// <summary>
            /// Owned disasters are those with a count above zero, read from the handler each time
            /// this is called.
            /// </summary>
            public List<DisasterData> trialOriginDisasters() => DataHandler<DisasterDataHandler>.Instance.disasterDataArray.Where(d => d.count > 0).ToList();

            public List<DisasterData> trialDisasters() => _disasters;

            public double trialTotalGold() => 0;

            public double trialUnitGold() => 1;

            public int trialUnlockHouseCount() => 1;
        }
    }
}
