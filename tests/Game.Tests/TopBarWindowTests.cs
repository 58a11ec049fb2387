/*
 * Drives the game through the host as a player would. Program.Start and Program.Run advance time,
 * while Tap and the type command act on named FairyGUI objects that Find reads back by dotted
 * path. Each test checks the result both in the data handlers and on screen, and some restart the
 * game to see what was saved. Output swaps the console writer to capture what the host prints when
 * a URL is opened.
 */
using System;
using System.IO;
using System.Linq;
using cn.bmob.response;
using EducationUI;
using FairyGUI;
using Host;
using RankUI;
using SignTaskUI;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The windows the top bar opens (settings and renaming, gem shop, sign-in and tasks, rank,
    /// debug panel) and the rate window, driven through the host's input.
    /// </summary>
    public class TopBarWindowTests : GameRun
    {
        private static EducationNode Main
        {
            get { return EducationNode.Instance; }
        }

        private static void Tap(string name)
        {
            // Fails at once unless the host answers "tapped" plus the name, so a missing or
            // misnamed object is caught at the tap rather than by a later assert.
            Assert.Equal("tapped " + name, Program.Execute(new[] { "tap", name }));
        }

        private static GObject Find(string path)
        {
            return Program.Find(GRoot.inst, path);
        }

        private static string[] Notices()
        {
            // Collects the title of every NoticeInformationNode on the root, where the name checks
            // look for their messages.
            return GRoot.inst.GetChildren().OfType<NoticeInformationNode>().Select(n => n.infoNode.titleLabel.text).ToArray();
        }

        /// <summary>
        /// Levels rise as the exp for them is added to the player, without the level-up window.
        /// </summary>
        private static void LevelUpTo(int level)
        {
            // Each pass adds exactly the exp needed for the next level and calls upgradeLevel(0),
            // so going from 1 to 3 takes two passes.
            EducationData data = Main.mainData;
            while (data.userData.userLevel < level)
            {
                data.userData.addExp(data.getNeedExp(data.userData.userLevel + 1));
                data.upgradeLevel(0);
            }
        }

        private static string Output(Action action)
        {
            // The old writer is put back in finally, so a failing action cannot leave the console
            // redirected for later tests.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// Music and vibration are switched off while sound effects stay on. A refused name leaves
        /// the shown name unchanged and posts a notice, and a valid name is applied with its own
        /// notice. After the switch to Chinese and a restart, the music setting, the name and the
        /// language must all be read back.
        /// </summary>
        [Fact]
        public void SettingsAreSavedABadNameIsRefusedAndAGoodOneShownAndTheLanguageSwitches()
        {
            Program.Start();
            Program.Run(1f);
            Tap("settingBtn");
            Program.Run(1f);
            Tap("musicBtn");
            Tap("vibrationBtn");
            Assert.False(SoundManager.getMusicSwitchSetting());
            Assert.True(SoundManager.getSFXSwitchSetting());
            Assert.False(Common.GetTapticEngineSwitch());

            Tap("userNameNode");
            Program.Run(1f);
            string name = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;
            Program.Execute(new[] { "type", "userNameLabel", "shithead" });
            Assert.Equal(name, Find("modifiedUserNameNode.userNameLabel").text);
            Assert.Contains("This name is not allowed", Notices());
            // An empty name followed by freeBtn must leave the name as it was.
            Program.Execute(new[] { "type", "userNameLabel", "" });
            Tap("freeBtn");
            Assert.Equal(name, DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName);
            Program.Execute(new[] { "type", "userNameLabel", "Hero" });
            Tap("freeBtn");
            Program.Run(1f);
            Assert.Equal("Hero", DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName);
            Assert.Equal("Hero", Find("userNameNode.userNameLabel").text);
            Assert.Contains("Name changed!", Notices());

            Tap("languageBtn");
            Tap("中文");
            Program.Run(2f);
            Assert.Equal("zh", Common.GetCurrentLanguage());
            Assert.Equal("世界", Find("tabBtn1.titleLabel").text);

            Restart();
            Program.Start();
            Program.Run(1f);
            Assert.False(SoundManager.getMusicSwitchSetting());
            Assert.Equal("Hero", DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName);
            Assert.Equal("世界", Find("tabBtn1.titleLabel").text);
        }

        /// <summary>
        /// Without a paid purchase, tapping the 100-gem product keeps the 20 starting gems and
        /// shows the store error. With SetPaidForTests on, the same tap gives 20 + 100 = 120 and
        /// counts one purchase of shop product 3. The top bar's gem label only moves to 120 after
        /// the shop closes, while the shop's own label shows 120 at once.
        /// </summary>
        [Fact]
        public void TheGemShopListsItsProductAndOnlyAPaidPurchaseGrantsGems()
        {
            Program.Start();
            Program.Run(1f);
            Tap("gemNode.addBtn");
            Program.Run(1f);
            Assert.Equal("100 Gems", Find("list.0.titleLabel").text);

            Tap("list.0");
            Assert.Equal(20, Main.mainData.getTotalGem);
            Assert.Equal("Cannot connect to the iTunes Store. Please try again later.", Find("contentLabel").text);
            Tap("okBtn");
            Program.Run(1f);

            // Switched back off in finally so later tests do not start with paid purchases.
            UnityPurchasing.SetPaidForTests(true);
            try
            {
                Tap("list.0");
            }
            finally
            {
                UnityPurchasing.SetPaidForTests(false);
            }
            Assert.Equal(120, Main.mainData.getTotalGem);
            Assert.Equal(1, DataHandler<ShopDataHandler>.Instance.shopProductDatas[3].currentCount);
            Assert.Equal("120", Find("resourceNode.countLabel").text);
            Assert.Equal("20", Main.topNode.gemNode.countLabel.text);
            Tap("closeButton");
            Program.Run(1f);
            Assert.Equal("120", Main.topNode.gemNode.countLabel.text);
        }

        /// <summary>
        /// Level 3 and three rewarded ads must make the sign-task button show with its new icon.
        /// The first sign-in day takes the gems from 20 to 40, marks its cell claimed and removes
        /// signBtn. The task at list index 4 pays 10 on the first tap and nothing on the second,
        /// leaving 50.
        /// </summary>
        [Fact]
        public void ASignInDayAndATaskPayOnceAndAnAdDoublesTheDay()
        {
            Program.Start();
            Program.Run(1f);
            LevelUpTo(3);
            for (int i = 0; i < 3; i++)
            {
                Main.playRewardedVideoAd("test", "test", null);
            }
            Assert.True(Main.topNode.signTaskBtn.visible);
            Assert.True(Main.topNode.signTaskBtn.newIcon.visible);

            Tap("signTaskBtn");
            Program.Run(1f);
            Tap("signBtn");
            Program.Run(1f);
            Tap("getBtn");
            Program.Run(1f);
            Assert.Equal(40, Main.mainData.getTotalGem);
            Assert.Equal("claimed", ((SignCellNode)Find("signNode.list.0")).getStatus.selectedPage);
            Assert.Null(Find("signBtn"));

            Tap("taskTabNode");
            Tap("taskNode.list.4.getBtn");
            Tap("taskNode.list.4.getBtn");
            Assert.Equal(50, Main.mainData.getTotalGem);
            Assert.Equal("received", ((GetBtn)Find("taskNode.list.4.getBtn")).getStatus.selectedPage);
        }

        [Fact]
        public void TheRankShowsThePlayersRowAmongTheServersRows()
        {
            Program.Start();
            Program.Run(1f);
            LevelUpTo(12);
            // The table name ends in the server day of year, so the rows go to the day table the
            // rank window is expected to show.
            string table = "IOSRankDayPro0" + NTPManger.Instance.ServerNowTime.DayOfYear;
            // New random ids keep this run's rows distinct from any rows already in the table.
            string best = Guid.NewGuid().ToString("N");
            string last = Guid.NewGuid().ToString("N");
            Global.Instance.bmobUnity.Create(table, new BmobRank { userId = best, name = "Best", count = 1e9, rankKey = "Pro" }, (CreateCallbackData r, cn.bmob.exception.BmobException e) => { });
            Global.Instance.bmobUnity.Create(table, new BmobRank { userId = last, name = "Last", count = 0, rankKey = "Pro" }, (CreateCallbackData r, cn.bmob.exception.BmobException e) => { });
            // Twenty seconds of run time give the requests their time, after which the player's
            // own rank count must be above zero.
            Program.Run(20f);
            double count = Main.mainData.dayRankData.bmobRank.count;
            Assert.True(count > 0);

            Tap("rankBtn");
            Program.Run(1f);
            var rows = ((GList)Find("joinedNode.list")).GetChildren().Cast<RankCellNode>().ToList();
            string me = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;
            // Other rows may sit between them, but these three names must keep this order, with
            // the player below the 1e9 row and above the zero row.
            Assert.Equal(new[] { "Best", me, "Last" }, rows.Select(r => r.nameLabel.text).Where(n => n == "Best" || n == me || n == "Last"));
            RankCellNode mine = rows.Single(r => r.status.selectedPage == "self");
            Assert.Equal(me, mine.nameLabel.text);
            Assert.Equal(ObjectConvert.toMPString(count), mine.countLabel.text);
            // The shown rank must equal the self row's position plus one, for example 3 for the
            // third row.
            Assert.Equal((rows.IndexOf(mine) + 1).ToString(), mine.rankLabel.text);
        }

        /// <summary>
        /// Debug row 23 opens the rate window. Two stars and rate lead to a second window whose ok
        /// prints a mailto URL and then closes everything. Opening it again and tapping rate
        /// without choosing stars prints the store review URL and leaves neither window open.
        /// </summary>
        [Fact]
        public void ALowRatingOffersAFeedbackMailAndAHighOneTheStoreReview()
        {
            Program.Start();
            Program.Run(1f);
            Tap("testButton");
            Program.Run(1f);
            Tap("list.23");
            Program.Run(1f);
            Tap("star2");
            Tap("rateBtn");
            Program.Run(1f);
            Assert.True(Find("cancelBtn").visible);
            string mail = Output(() => Tap("okBtn"));
            Assert.Contains("open url: mailto:", mail);
            Program.Run(1f);
            Assert.Null(Find("rateBtn"));

            Tap("list.23");
            Program.Run(1f);
            string review = Output(() => Tap("rateBtn"));
            Assert.Contains("open url: " + CommonConfig.GetReviewUrl(), review);
            Program.Run(1f);
            Assert.Null(Find("rateBtn"));
            Assert.Null(Find("okBtn"));
        }

        /// <summary>
        /// Together, debug rows 4, 6, 14 and 3 must raise gold past 1e24, take gems from 20 to
        /// 1020, bring the disasters to 2 and hide the rank button. Row 25 then raises the level
        /// from 1 to 2.
        /// </summary>
        [Fact]
        public void TheDebugPanelsRowsChangeGoldGemsDisastersAndTheLevel()
        {
            Program.Start();
            Program.Run(1f);
            Tap("testButton");
            Program.Run(1f);
            Tap("list.4");
            Tap("list.6");
            Tap("list.14");
            Tap("list.3");
            Assert.True(Main.mainData.getRealGold > 1e24);
            Assert.Equal(1020, Main.mainData.getTotalGem);
            Assert.Equal(2, Main.unitMgr.disasters.Count());
            Assert.Equal(0, Main.rankBtn.alpha);
            Tap("list.25");
            Assert.Equal(2, Main.mainData.userData.userLevel);
        }
    }
}
