/*
 * Sets one chosen disaster in a chosen area among a grid of standing humans, then checks its
 * tapped skill, its drag and drop, and what is left of it once removed. StartWith clears every
 * disaster the area starts with before adding the requested one, so each test can find its
 * disaster with Single. The skill test runs 150 frames and counts deaths from each human's
 * aniStatus page. It then compares those deaths with the gold gained over the same frames.
 */
using System.Collections.Generic;
using System.Linq;
using EducationUI;
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The disasters' own skills (DisasterSkill1-15): a tap runs the skill and the humans it kills
    /// pay their gold times the disaster's output; a drag moves the disaster.
    /// </summary>
    public class DisasterSkillTests : GameRun
    {
        private static EducationNode Main
        {
            get { return EducationNode.Instance; }
        }

        /// <summary>
        /// One disaster of that kind in the middle of the area, among standing humans every 40 units.
        /// </summary>
        private static Disaster StartWith(string area, int id)
        {
            // The area name is written to the "currentSceneName" preference before Program.Start,
            // so the start loads that area rather than the default one.
            Common.SetStringToUserDefaults(area, "currentSceneName");
            Program.Start();
            // One second lets the area come up with its own disasters, which are removed next.
            Program.Run(1f);
            UnitManager unitMgr = Main.unitMgr;
            // reduceDisaster takes each disaster out of disasters, so the loop walks a copy made
            // by ToArray instead of the collection it empties.
            foreach (Unit u in unitMgr.disasters.ToArray())
            {
                unitMgr.reduceDisaster(((Disaster)u).disasterData);
            }
            // Single throws unless the area's data holds exactly one disaster with that id; the
            // disaster is placed at (300, 500).
            unitMgr.createDisasterByPosition(Main.mainData.disasterDatas.Single(d => d.id == id), new Vector2(300, 500));
            // The grid runs x 0 to 680 and y 0 to 1240 in steps of 40, so 18 columns by 32 rows
            // gives 576 humans.
            for (int x = 0; x < 720; x += 40)
            {
                for (int y = 0; y < 1280; y += 40)
                {
                    HumanLocusData locusData = Main.mainData.popHumanLocusData();
                    // A Radian locus with speedRate 0, radian 0 and prepare off keeps each human
                    // where it was created, so deaths depend only on the disaster's reach.
                    locusData.type = HumanLocusDataType.Radian;
                    locusData.prepare = false;
                    locusData.radian = 0;
                    locusData.speedRate = 0;
                    unitMgr.createHuman(new Vector2(x, y), locusData, 1);
                }
            }
            // Single also asserts that only the newly made disaster is left.
            return (Disaster)unitMgr.disasters.Single();
        }

        private static string Page(Unit human)
        {
            // The aniStatus controller's page is how the tests read a human's state, including its
            // death pages.
            return human.node.GetController("aniStatus").selectedPage;
        }

        [Theory]
        [InlineData("main", 1)]     // stomps with its whole body
        [InlineData("main", 2)]     // throws off small tornadoes
        [InlineData("event1", 4)]   // shoots arrows
        [InlineData("event2", 7)]   // fires shells that burst on their transition's hook
        [InlineData("event3", 11)]  // sets off explosions that hit for a while
        public void ATappedDisasterUsesItsSkillAndItsKillsPayTimesItsOutput(string area, int id)
        {
            Disaster disaster = StartWith(area, id);
            EducationData data = Main.mainData;
            disaster.disasterData.upgradeLevel("output", 10);
            // Pay is read before the tap: one plain kill's gold, the human output times
            // multipleOutput times disasterOutputAddition.
            double pay = data.humanData.output * data.multipleOutput * data.disasterOutputAddition;
            double gold = data.getRealGold;

            Stage.inst.Tap(disaster.node);
            Assert.True(disaster.isSkill);

            // Each death shows once: a plain one pays the human's gold, a skill one that times the
            // disaster's output (2 here).
            Dictionary<Unit, string> pages = Main.unitMgr.units[UnitManager.GroupHuman].ToDictionary(h => h, Page);
            int plain = 0, bySkill = 0;
            for (int i = 0; i < 150; i++)
            {
                Program.Run(Program.FrameTime);
                foreach (Unit human in Main.unitMgr.units[UnitManager.GroupHuman])
                {
                    string page = Page(human);
                    // Only a page change counts. A human created after the snapshot is recorded
                    // below and counted from its next change on.
                    if (pages.TryGetValue(human, out string before) && before != page)
                    {
                        // A "skilldead" page also ends in "dead", which is why the plain count
                        // excludes it.
                        bySkill += page.EndsWith("skilldead") ? 1 : 0;
                        plain += page.EndsWith("dead") && !page.EndsWith("skilldead") ? 1 : 0;
                    }
                    pages[human] = page;
                }
            }

            Assert.True(bySkill > 0);
            // Example: with pay 5, three plain deaths and four skill deaths, the gain must be 5 *
            // (3 + 2 * 4) = 55, to 3 decimal places.
            Assert.Equal(pay * (plain + 2 * bySkill), data.getRealGold - gold, 3);
        }

        [Fact]
        public void ADraggedDisasterOfTheFirstAreaGoesWhereItIsDroppedAndMovesOnFromThere()
        {
            Disaster disaster = StartWith("main", 1);
            // A further second passes before the touch.
            Program.Run(1f);

            // The touch starts at the node's centre in stage coordinates, which is where a
            // player's finger would land.
            Vector2 from = disaster.node.LocalToGlobal(disaster.node.size * 0.5f);
            Vector2 xy = disaster.node.xy;
            Stage.inst.TouchBegin(from, disaster.node);
            // Ten moves of (10, 10), each followed by a frame, make a total offset of (100, 100).
            // The node's xy must follow it to within 0.01.
            for (int i = 1; i <= 10; i++)
            {
                Stage.inst.TouchMove(from + new Vector2(10 * i, 10 * i));
                Program.Run(Program.FrameTime);
            }
            Assert.True(disaster.dragging);
            Assert.True(Vector2.Distance(xy + new Vector2(100, 100), disaster.node.xy) < 0.01f);

            Stage.inst.TouchEnd(from + new Vector2(100, 100));
            Program.Run(Program.FrameTime);
            Assert.False(disaster.dragging);
            Vector2 dropped = disaster.node.xy;
            // Half a second after the drop the disaster must have moved on, but by no more than
            // its speed times DisasterSpeedCF times 0.6, which leaves a margin over 0.5 s.
            Program.Run(0.5f);
            Assert.NotEqual(dropped, disaster.node.xy);
            Assert.True(Vector2.Distance(dropped, disaster.node.xy) <= disaster.disasterData.speed * EduParameter.DisasterSpeedCF * 0.6f);
        }

        [Fact]
        public void ADisasterOfTheLastAreaDroppedWhileItsClonesRunKeepsOneSetOfClones()
        {
            Disaster disaster = StartWith("event4", 15);
            Vector2 from = disaster.node.LocalToGlobal(disaster.node.size * 0.5f);
            Stage.inst.TouchBegin(from, disaster.node);
            // A single move of (10, 10) starts the drag, and the touch is held while the clones
            // run.
            Stage.inst.TouchMove(from + new Vector2(10, 10));
            // The loop stops as soon as the disaster's own node is hidden, or after 900 frames.
            for (int i = 0; i < 900 && disaster.node.visible; i++)
            {
                Program.Run(Program.FrameTime);
            }
            // More than one child under disasterNode shows the clones are out. Dropping must leave
            // that same count, not add a second set.
            int nodes = Main.worldNode.disasterNode.numChildren;
            Assert.True(nodes > 1);

            Stage.inst.TouchEnd(from + new Vector2(10, 10));
            Program.Run(Program.FrameTime);
            Assert.Equal(nodes, Main.worldNode.disasterNode.numChildren);
        }

        [Fact]
        public void ATapWhereARemovedDisasterOfTheFourthAreaStoodTouchesNothingOfIt()
        {
            Disaster disaster = StartWith("event3", 10);
            // The point is read before removal, because the node is gone afterwards.
            Vector2 at = disaster.node.LocalToGlobal(disaster.node.size * 0.5f);
            Main.unitMgr.reduceDisaster(disaster.disasterData);

            // This touch names no target, so only what still lies at that point on the stage can
            // receive it.
            Stage.inst.TouchBegin(at);
            Stage.inst.TouchEnd(at);
            Assert.Equal(0, Main.worldNode.disasterNode.numChildren);
        }
    }
}
