/*
 * Starts the game, mostly in area "main", and checks the screen's labels and the humans, houses
 * and disasters, with taps going through the host's "tap" command. Humans counts only units whose
 * enable flag is set, so units still in the human group but disabled are left out. Restart tests
 * read gold, exp and house status back from what the first run saved.
 */
using System.Linq;
using EducationUI;
using Host;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The main screen of an area as the program starts it: the top bar, the world of houses,
    /// humans and disasters, and the bottom menu, driven through the host's input.
    /// </summary>
    public class MainScreenTests : GameRun
    {
        private static EducationNode Main
        {
            get { return EducationNode.Instance; }
        }

        private static int Humans
        {
            // The cast to Human throws if a non-Human unit sits in the human group.
            get { return Main.unitMgr.units[UnitManager.GroupHuman].Count(u => ((Human)u).enable); }
        }

        private static string Tap(string name)
        {
            return Program.Execute(new[] { "tap", name });
        }

        [Fact]
        public void AFreshPlayerSeesTheFirstAreaWithItsHouseProducingAndItsDisasterRoaming()
        {
            Program.Start();
            Program.Run(1f);

            Assert.NotNull(Main);
            Assert.Equal("main", Main.mainData.currentEventData.config.Key);
            Assert.Equal("0", Main.topNode.goldNode.countLabel.text);
            // A fresh player starts with 0 gold, 20 gems and level 1.
            Assert.Equal("20", Main.topNode.gemNode.countLabel.text);
            Assert.Equal("1", Main.topNode.levelNode.levelLabel.text);
            Assert.Equal(0, Humans);
            Assert.Equal(new[] { 1 }, Main.unitMgr.disasters.Select(u => ((Disaster)u).disasterData.id));

            // Three more seconds of house production must put humans out without any tap.
            Program.Run(3f);
            Assert.True(Humans > 0);
        }

        [Fact]
        public void DisastersKillHumansForGoldAndExp()
        {
            Program.Start();
            // Thirty seconds with no input relies only on the roaming disaster's kills.
            Program.Run(30f);

            EducationData data = Main.mainData;
            Assert.True(data.getRealGold > 0);
            Assert.True(data.userData.exp > 0);
            Assert.NotEqual("0", Main.topNode.goldNode.countLabel.text);
        }

        [Fact]
        public void TappingAnOpenHouseBringsHumansOutAndALockedOneDoesNot()
        {
            Program.Start();
            Program.Run(1f);

            // House 2 is locked for a fresh player, so its tap brings out nobody.
            Tap("houseNode2");
            Assert.Equal(0, Humans);

            Tap("houseNode1");
            int humans = Humans;
            Assert.True(humans > 0);
            Program.Run(0.3f);
            // A second tap 0.3 s later must add humans on top of those already out.
            Tap("houseNode1");
            Assert.True(Humans > humans);
        }

        [Fact]
        public void EachMenuTabListsItsCells()
        {
            Program.Start();
            Program.Run(1f);

            Tap("tabBtn3");
            Assert.Equal(new[] { "Mammoth", "Kill Income", "Speed", "Skill" }, MenuNames());
            Tap("tabBtn2");
            Assert.Equal(new[] { "Human Value", "Spawn Speed", "Extra Humans" }, MenuNames());
            Tap("tabBtn1");
            Assert.Equal(5, MenuNames().Length);
        }

        private static string[] MenuNames()
        {
            // Each child is cast to MenuCellNode, so a list child of another type throws here.
            return Main.bottomNode.cellList.GetChildren().Select(c => ((MenuCellNode)c).node.nameLabel.text).ToArray();
        }

        [Fact]
        public void GoldLevelsAndHousesComeBackAfterARestart()
        {
            Program.Start();
            Program.Run(1f);
            EducationData data = Main.mainData;
            data.addGold(1000);
            // With 1000 gold, houseBtn2 unlocks the second house (index 1) outright.
            Tap("houseBtn2");
            Program.Run(10f);
            double gold = data.getRealGold;
            double exp = data.userData.exp;
            Assert.Equal(HouseStatus.Unlock, data.houseDatas[1].status);

            Restart();
            Program.Start();
            Program.Run(1f);

            Assert.Equal(gold, Main.mainData.getRealGold);
            Assert.Equal(exp, Main.mainData.userData.exp);
            Assert.Equal(HouseStatus.Unlock, Main.mainData.houseDatas[1].status);
            // The next house (index 2) must be left Unlocking, not Unlock.
            Assert.Equal(HouseStatus.Unlocking, Main.mainData.houseDatas[2].status);
            // The label shows gold through ObjectConvert.toMPString, so it is compared in that
            // format.
            Assert.Equal(ObjectConvert.toMPString(gold), Main.topNode.goldNode.countLabel.text);
        }

        [Fact]
        public void AKilledHumanIsHiddenWhenItsDeathClipEnds()
        {
            Program.Start();
            Program.Run(1f);
            Tap("houseNode1");
            Unit dead = null;
            // Frames run one at a time, up to 900, until some human shows "maledead".
            for (int i = 0; i < 900 && dead == null; i++)
            {
                Program.Run(Program.FrameTime);
                dead = Main.unitMgr.units[UnitManager.GroupHuman].FirstOrDefault(h => h.node.GetController("aniStatus").selectedPage == "maledead");
            }

            // Half a second later the dead human is hidden but still enabled, so it stays out of
            // the Humans count only because Humans checks enable.
            Program.Run(0.5f);
            Assert.True(((Human)dead).enable);
            Assert.False(dead.node.visible);
        }
    }
}
