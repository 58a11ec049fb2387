/*
 * Starts the game and opens each popup through the host's taps, then checks the popup's effect on
 * EducationData and on the screen. TapAndWait leaves 0.5 s for window animations, Top is the
 * PopupManager's top window (null when none is open), and Unlock opens systems for a level without
 * raising the player's own level. Notice reads the newest NoticeInformationNode title. Several
 * tests set NTPManger's ServerTime to move the clock, and Restart-based tests read back what the
 * previous start saved.
 */
using System.Linq;
using EducationUI;
using FairyGUI;
using Host;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The popups the main screen opens by itself or from its buttons, driven through the host's
    /// input to their result in the data and on screen. The ad stand-in reports every ad watched.
    /// </summary>
    public class PopupTests : GameRun
    {
        private static EducationNode Main
        {
            get { return EducationNode.Instance; }
        }

        private static EducationData Data
        {
            get { return EducationNode.Instance.mainData; }
        }

        private static object Top
        {
            get { return SingletonData<PopupManager>.Instance.GetTopWindow(); }
        }

        private static void Tap(string name)
        {
            Program.Execute(new[] { "tap", name });
        }

        /// <summary>
        /// Taps and lets a window's show or hide animation end.
        /// </summary>
        private static void TapAndWait(string name)
        {
            Tap(name);
            Program.Run(0.5f);
        }

        private static void StartGame()
        {
            Program.Start();
            Program.Run(1f);
        }

        private static void Unlock(int level)
        {
            DataHandler<UnlockSystemDataHandler>.Instance.checkUnlockSystemByLevel(level);
        }

        private static string Notice()
        {
            // LastOrDefault picks the most recently added notice, and gives null when no notice is
            // on GRoot.
            return GRoot.inst.GetChildren().OfType<NoticeInformationNode>().Select(n => n.infoNode.titleLabel.text).LastOrDefault();
        }

        [Fact]
        public void HumanUpgradesCostGoldAndAfterFiveInARowAnAdGivesFiveLevels()
        {
            StartGame();
            TapAndWait("tabBtn2");
            // With 0 gold this upgrade does nothing, so the level stays 1.
            Tap("cellList.0");
            Assert.Equal(1, Data.humanData.outputLevel);

            Data.addGold(1000);
            // A tenth of a second lets the menu see the new gold before the paid taps.
            Program.Run(0.1f);
            for (int i = 0; i < 5; i++)
            {
                Tap("cellList.0");
            }
            Assert.Equal(6, Data.humanData.outputLevel);
            double gold = Data.getRealGold;
            Assert.True(gold < 1000);

            // After five paid upgrades in a row, the sixth tap opens AdFreeUpgradeWindow instead
            // of charging gold.
            TapAndWait("cellList.0");
            Assert.IsType<AdFreeUpgradeWindow>(Top);
            TapAndWait("freeBtn");
            Assert.Null(Top);
            // The ad adds five levels, 6 to 11, and leaves gold exactly as before.
            Assert.Equal(11, Data.humanData.outputLevel);
            Assert.Equal("Lv.11", ((MenuCellNode)Main.bottomNode.cellList.GetChildAt(0)).node.levelLabel.text);
            Assert.Equal(gold, Data.getRealGold);
        }

        [Fact]
        public void AutoTapTimeComesForAnAdOrGemsAndShortGemsOnlyGiveANotice()
        {
            StartGame();
            // Unlocking level 5 makes tab 2's first cell open the auto-tap window instead of
            // upgrading output.
            Unlock(5);
            TapAndWait("tabBtn2");
            TapAndWait("cellList.0");
            Assert.IsType<AdAutoWindow>(Top);

            Tap("freeBtn");
            double remain = Data.tapHouseData.multipleData.remainTime;
            Assert.True(remain > 0);
            // The next tap grants config.time[1], 600 s.
            Assert.Equal("Get 10 Mins", Program.Find(GRoot.inst, "freeBtn").text);
            Tap("gemBtn");
            // The gem purchase spends all 20 starting gems.
            Assert.Equal(0, Data.getTotalGem);
            Assert.True(Data.tapHouseData.multipleData.remainTime > remain);

            remain = Data.tapHouseData.multipleData.remainTime;
            // A second gem purchase with 0 gems only shows the notice and adds no time.
            Tap("gemBtn");
            Assert.Equal("Not enough gems", Notice());
            Assert.True(Data.tapHouseData.multipleData.remainTime <= remain);

            TapAndWait("closeButton");
            Assert.Null(Top);
            Program.Run(1f);
            // One second of auto tap must have brought more than two enabled humans out.
            Assert.True(Main.unitMgr.units[UnitManager.GroupHuman].Count(u => ((Human)u).enable) > 2);
        }

        [Fact]
        public void ABoughtDisasterIsPlacedByItsCardAndUpgradesRaiseItsLevels()
        {
            StartGame();
            DisasterData disaster = Data.disasterDatas[0];
            Data.addGold(10000);
            TapAndWait("tabBtn3");

            // The first disaster purchase costs 200 gold (10000 to 9800) and raises the count
            // level to 2. The window shows X1.2.
            Tap("cellList.0");
            Assert.Equal(2, disaster.countData.level);
            Assert.Equal(9800, Data.getRealGold);
            Assert.IsType<DisasterGetNewWindow>(Top);
            Assert.Equal("X1.2", ((DisasterGetNewWindow)Top).mainNode.adapterNode.node.newGetLabel1.text);
            // Waits 1.5 s before tapping "node", which places the new disaster in the world.
            Program.Run(1.5f);
            TapAndWait("node");
            Assert.Null(Top);
            Assert.Equal(2, Main.unitMgr.disasters.Count());

            for (int i = 0; i < 5; i++)
            {
                // cellList.2 is the speed upgrade. Five taps take it to 6, and the sixth opens the
                // free-upgrade ad for +5.
                Tap("cellList.2");
            }
            Assert.Equal(6, disaster.speedData.level);
            TapAndWait("cellList.2");
            Assert.IsType<AdFreeUpgradeWindow>(Top);
            TapAndWait("freeBtn");
            Assert.Equal(11, disaster.speedData.level);
        }

        [Fact]
        public void TheDisasterAdBoostShowsOnItsDisasterForAnAdOrGems()
        {
            StartGame();
            DisasterData disaster = Data.disasterDatas[0];
            // Five speed upgrades and level-8 systems make the second cell open AdDisasterWindow.
            Data.upgradeDisasterSpeed(disaster, 5);
            Unlock(8);
            TapAndWait("tabBtn3");
            TapAndWait("cellList.1");
            Assert.IsType<AdDisasterWindow>(Top);

            Tap("freeBtn");
            Assert.False(disaster.ad.multipleData.isExpired);
            Disaster unit = (Disaster)Main.unitMgr.disasters.Single();
            // The boost shows on the disaster as any buffStatus page other than "none".
            Assert.NotEqual("none", ((DisasterNode)unit.node).uiNode.buffStatus.selectedPage);

            double remain = disaster.ad.multipleData.remainTime;
            Tap("gemBtn");
            // The gem extension takes 10 of the 20 starting gems.
            Assert.Equal(10, Data.getTotalGem);
            Assert.True(disaster.ad.multipleData.remainTime > remain);
        }

        [Fact]
        public void AHouseShortOfGoldOpensForAnAdOrGems()
        {
            StartGame();
            // A fresh player lacks the gold for house 2, so the ad unlock window opens.
            TapAndWait("houseBtn2");
            Assert.IsType<AdUnlockHouseWindow>(Top);
            TapAndWait("freeBtn");
            Assert.Equal(HouseStatus.Unlock, Data.houseDatas[1].status);

            TapAndWait("houseBtn3");
            TapAndWait("gemBtn");
            Assert.Null(Top);
            Assert.Equal(HouseStatus.Unlock, Data.houseDatas[2].status);
            // The gem unlock of house 3 spends all 20 gems, so the label reads "0".
            Assert.Equal("0", Main.topNode.gemNode.countLabel.text);
        }

        [Fact]
        public void ThePropButtonsBuyHumanExplosionAndSpaceSkillTime()
        {
            StartGame();
            // Level-6 systems make the two prop buttons open their ad windows.
            Unlock(6);
            TapAndWait("outputPropNode");
            Assert.IsType<AdHumExplosionWindow>(Top);
            Tap("freeBtn");
            TapAndWait("closeButton");
            Assert.True(Data.multipleHumanExplosionData.remainTime > 0);
            // While its boost runs, each prop button's status shows index 1.
            Assert.Equal(1, Main.topNode.outputPropNode.status.selectedIndex);

            TapAndWait("speedupPropNode");
            Assert.IsType<AdSpaceSkillWindow>(Top);
            Tap("freeBtn");
            TapAndWait("closeButton");
            Assert.True(Data.multipleSpaceSkillData.remainTime > 0);
            Assert.Equal(1, Main.topNode.speedupPropNode.status.selectedIndex);
        }

        [Fact]
        public void ALevelUpPaysItsGoldOnceOrTimesTheAdAndTheLevelInfoOpensAndCloses()
        {
            StartGame();
            // The level-up payout is read before exp is added; with 0 starting gold, doubleBtn
            // must leave exactly three times it.
            double gold = Data.getLevelUpGetGold();
            Data.addExp(Data.getNeedExp(2));
            Program.Run(0.5f);
            Assert.IsType<LevelUpWindow>(Top);
            TapAndWait("doubleBtn");
            Assert.Null(Top);
            Assert.Equal(gold * 3, Data.getRealGold);
            // The gold's own exp may raise more levels, without a window so soon after one.
            int level = Data.userData.userLevel;
            Assert.True(level >= 2);

            // The clock moves on past the 5 s a level-up window waits.
            NTPManger.Instance.ServerTime = NTPManger.Instance.doubleTime + 10;
            // The expected total is the current gold plus one plain payout, because closeButton1
            // takes the reward without the ad.
            gold = Data.getRealGold + Data.getLevelUpGetGold();
            Data.addExp(Data.getNeedExp(level + 1));
            Program.Run(0.5f);
            // Status index 1 marks the top-bar level-up state that closeButton1 closes.
            Assert.Equal(1, Main.topNode.levelUpStatus.selectedIndex);
            TapAndWait("closeButton1");
            Assert.True(Data.userData.userLevel > level);
            Assert.Equal(gold, Data.getRealGold);
            Assert.Equal(Data.userData.userLevel.ToString(), Main.topNode.levelNode.levelLabel.text);

            TapAndWait("levelInfoNode");
            Assert.IsType<LevelUpInfoWindow>(Top);
            TapAndWait("closeButton");
            Assert.Null(Top);
        }

        [Fact]
        public void ALockedAreaSaysWhyAndAnUnlockingOneIsEntered()
        {
            StartGame();
            TapAndWait("tabBtn1");
            TapAndWait("cellList.1");
            Assert.IsType<ComingSoonWindow>(Top);
            // A locked area opens ComingSoonWindow titled "LOCKED", and doubleBtn leaves its
            // status at Lock.
            Assert.Equal("LOCKED", Program.Find(GRoot.inst, "titleLabel").text);
            TapAndWait("doubleBtn");
            Assert.Equal(EventStatus.Lock, Data.allEventDataList[1].status);

            // Once the area is Unlocking, its cell opens RebirthWindow. tripleBtn then enters it,
            // and the area becomes Unlock with eventStatus index 1.
            Data.unlockingEventById(1);
            TapAndWait("cellList.1");
            Assert.IsType<RebirthWindow>(Top);
            Tap("tripleBtn");
            Program.Run(2f);
            Assert.Equal("event1", Data.currentEventData.config.Key);
            Assert.Equal(1, Main.worldNode.eventStatus.selectedIndex);
            Assert.Equal(EventStatus.Unlock, Data.currentEventData.status);
        }

        [Fact]
        public void ARebirthAddsGemsAndReopensItsWindowWhereAnAdEndsTheWait()
        {
            ConfigHandler<ModuleManager>.Instance.LoadModules();
            GameUserData user = DataHandler<UserDataHandler>.Instance.GameUserData;
            // The maximum level is set and saved before Restart, so the new start offers a
            // rebirth.
            user.testSetMaxLevel();
            user.addLevel(0);
            ConfigHandler<ModuleManager>.Instance.moduleDatas[EduModule.User].SaveCacheData();
            Restart();
            StartGame();

            TapAndWait("rebirthBtn");
            Assert.IsType<EventRebirthWindow>(Top);
            Tap("tripleBtn");
            Program.Run(2f);
            Assert.Equal(1, Data.currentEventData.rebirthData.count);
            Assert.IsType<EventRebirthWindow>(Top);
            // After the rebirth the window reopens with its button on the "ad" page, and the ad
            // turns it to "normal".
            Assert.Equal("ad", ((EventRebirthWindow)Top).mainNode.adapterNode.mainNode.btnStatus.selectedPage);

            Tap("adBtn");
            Assert.Equal("normal", ((EventRebirthWindow)Top).mainNode.adapterNode.mainNode.btnStatus.selectedPage);
            TapAndWait("closeButton");
            // The total is 20 + 2 * 100 = 220, and the top label must read the same.
            Assert.Equal(20 + 2 * 100, Data.getTotalGem);
            Assert.Equal("220", Main.topNode.gemNode.countLabel.text);
        }

        [Fact]
        public void TheEarnShopSpendsGemsOnBoostsAndGoldAndShortGemsOnlyGiveANotice()
        {
            StartGame();
            Unlock(10);
            Data.addGem(80);
            TapAndWait("earnBtn");
            Assert.IsType<EarnWindow>(Top);

            TapAndWait("list.0");
            Assert.IsType<EarnGetWindow>(Top);
            // The first boost takes 30 of the 80 gems, leaving 50.
            Assert.Equal(50, Data.getTotalGem);
            TapAndWait("okBtn");

            TapAndWait("tabBtn2");
            // The second tab's first item buys gold with gems and returns to EarnWindow.
            TapAndWait("list.0");
            TapAndWait("okBtn");
            Assert.IsType<EarnWindow>(Top);
            Assert.True(Data.getRealGold > 0);
            Assert.True(Data.getTotalGem < 50);

            double gem = Data.getTotalGem;
            // The same purchase with too few gems left only shows the notice, and the gem count is
            // unchanged.
            TapAndWait("list.0");
            Assert.Equal("Not enough gems", Notice());
            Assert.IsType<EarnWindow>(Top);
            Assert.Equal(gem, Data.getTotalGem);
        }

        [Fact]
        public void ADisasterBoughtInTheEarnShopJoinsTheWorldAndStaysAfterARestart()
        {
            StartGame();
            Data.addGem(100);
            int disasters = Main.unitMgr.disasters.Count();

            // The config entry for disaster id 1 adds one unit at once, without any window step.
            Data.triggerEarnDisaster(Data.earnData.config.disasterCount.First(c => c.disasterId == 1));
            Assert.Equal(disasters + 1, Main.unitMgr.disasters.Count());

            // Half a second passes before Restart, and the new start must bring back the extra
            // disaster.
            Program.Run(0.5f);
            Restart();
            StartGame();
            Assert.Equal(disasters + 1, Main.unitMgr.disasters.Count());
        }

        [Fact]
        public void TheTrialPanelFollowsTheKillsAndTheNextTrialOpensAfterItsCooldown()
        {
            StartGame();
            TrialGroupData trial = Data.trialGroup;
            Data.statKillHumanTrial();
            Assert.Contains("(1/", Main.topNode.trialNode.descNode.descLabel2.text);

            // statKillHumanTrial is called until the trial's status leaves 0, which completes it
            // and switches the panel to index 1.
            while (trial.status == 0)
            {
                Data.statKillHumanTrial();
            }
            Assert.Equal(1, Main.topNode.trialNode.status.selectedIndex);

            // Moving the clock one second past remainTime ends the cooldown. The next 1.5 s puts
            // the trial back to status 0.
            NTPManger.Instance.ServerTime = NTPManger.Instance.doubleTime + trial.remainTime + 1;
            Program.Run(1.5f);
            Assert.Equal(0, trial.status);
            Assert.Equal(0, Main.topNode.trialNode.status.selectedIndex);
        }

        [Fact]
        public void EachCompletedAreaTaskOffersItsBoostLongerForAnAd()
        {
            // The test starts in area "event1", whose task config supplies the target and reward
            // times.
            Common.SetStringToUserDefaults("event1", "currentSceneName");
            StartGame();
            float time = Data.currentEventData.taskData.config.Reward.Time;

            Data.triggerEventTaskByTime(Data.currentEventData.taskData.config.Target.Time);
            Program.Run(0.5f);
            Assert.IsType<EventAlibabaWindow>(Top);
            TapAndWait("closeButton");
            Assert.Null(Top);
            // Closing without the ad gives the reward time once, allowing up to 2 s to have run
            // off.
            Assert.InRange(Data.eventTaskRemainTime, time - 2, time);

            Data.triggerEventTaskByTime(Data.currentEventData.taskData.config.Target.Time);
            Program.Run(0.5f);
            TapAndWait("freeBtn");
            Assert.Null(Top);
            // The ad gives three times the reward time, within the same 2 s allowance.
            Assert.InRange(Data.eventTaskRemainTime, time * 3 - 2, time * 3);
        }

        [Fact]
        public void AnAbsenceIsPaidOnceWhenTheAppStartsAgainOrComesBack()
        {
            StartGame();
            // The player leaves an hour before now.
            NTPManger.Instance.ServerTime = NTPManger.Instance.doubleTime - 3600;
            // The restart reads the earlier leave time, so the start pays for the hour away.
            Restart();
            StartGame();

            Assert.IsType<OfflineRewardWindow>(Top);
            double reward = DataHandler<OfflineDataHandler>.Instance.offlineAddGold;
            Assert.True(reward > 0);
            Assert.Equal(ObjectConvert.toMPString(reward), Program.Find(GRoot.inst, "goldLabel").text);
            TapAndWait("getBtn");
            Assert.Null(Top);
            // Gold starts at 0, so after getBtn it equals the reward exactly.
            Assert.Equal(reward, Data.getRealGold);
            Assert.Equal(ObjectConvert.toMPString(reward), Main.topNode.goldNode.countLabel.text);

            Restart();
            StartGame();
            // A second restart must not pay the same absence again.
            Assert.Null(Top);
            Assert.Equal(reward, Data.getRealGold);

            // Losing focus, moving the clock an hour forward and regaining focus pays a new
            // absence without any restart.
            UnityEngine.Engine.SetFocus(false);
            NTPManger.Instance.ServerTime = NTPManger.Instance.doubleTime + 3600;
            UnityEngine.Engine.SetFocus(true);
            Assert.IsType<OfflineRewardWindow>(Top);
        }
    }
}
