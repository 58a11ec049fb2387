/*
 * Runs the tutorial guides with DontTriggerGuide cleared, taps controls by name through the host's
 * "tap" command, and reads each step from dialogueLabel and the guideSa hand's position. A null
 * Dialogue means no guide step is on screen. Completion is read back after Restart and from the
 * "guide" preference, so it holds across starts.
 */
using FairyGUI;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The tutorial guides of a new player: a guide triggers on the main screen, shows its step on
    /// the guide layer, goes on by the player's action and is saved as complete.
    /// </summary>
    public class GuideTests : GameRun
    {
        private static string Dialogue
        {
            // Find yields null when no dialogueLabel exists under GRoot, and ?. turns that into a
            // null text. This is the tests' sign that no guide is showing.
            get { return Program.Find(GRoot.inst, "dialogueLabel")?.text; }
        }

        private static void Tap(string name)
        {
            Program.Execute(new[] { "tap", name });
        }

        private static void StartWithGuides()
        {
            // The flag is cleared before Program.Start, so the start itself can trigger a guide.
            Global.Instance.DontTriggerGuide = false;
            Program.Start();
            Program.Run(0.5f);
        }

        /// <summary>
        /// A new player who has done the first guide: a house tapped, then the disaster.
        /// </summary>
        private static void StartPastTheFirstGuide()
        {
            StartWithGuides();
            Tap("houseNode1");
            Tap("DisasterNode");
        }

        private static bool HandPointsAt(GObject target)
        {
            Vector2 hand = Program.Find(GRoot.inst, "guideSa").LocalToGlobal(Vector2.zero);
            // The hand's local origin must sit within 0.01 of the target's centre in stage
            // coordinates.
            return Vector2.Distance(target.LocalToGlobal(target.size * 0.5f), hand) < 0.01f;
        }

        [Fact]
        public void AFreshPlayersFirstGuideGoesOnByTheirTapsAndStaysCompleteAfterARestart()
        {
            StartWithGuides();
            Assert.Equal("Tap the house to send humans out!", Dialogue);
            Assert.True(HandPointsAt(EducationUI.EducationNode.Instance.worldNode.houseBtn1));

            // Tapping the disaster first leaves the step unchanged: the first guide waits for the
            // house.
            Tap("DisasterNode");
            Assert.Equal("Tap the house to send humans out!", Dialogue);
            Tap("houseNode1");
            Assert.Equal("Now tap your disaster to use its skill!", Dialogue);
            Tap("DisasterNode");
            Assert.Null(Dialogue);

            // The second start must not show the first guide again, because it was saved as
            // complete.
            Restart();
            StartWithGuides();
            Assert.Null(Dialogue);
        }

        [Fact]
        public void GuideTwoLeadsToTheLevelUpButtonWhichOpensTheLevelUpWindow()
        {
            StartPastTheFirstGuide();
            // getNeedExp(2) is the exp for level 2, which is what triggers guide two.
            EducationUI.EducationNode.Instance.mainData.addExp(EducationUI.EducationNode.Instance.mainData.getNeedExp(2));
            Program.Run(0.5f);
            Assert.Equal("You can level up! Tap Level up to claim your reward.", Dialogue);
            Assert.True(HandPointsAt(EducationUI.EducationNode.Instance.topNode.levelUpBtn));

            Tap("levelUpBtn");
            Program.Run(0.5f);
            Assert.IsType<LevelUpWindow>(SingletonData<PopupManager>.Instance.GetTopWindow());
            Assert.Null(Dialogue);
        }

        [Fact]
        public void GuideElevenGoesOnThroughTheEarnWindowAndIsSavedComplete()
        {
            StartPastTheFirstGuide();
            EducationData data = EducationUI.EducationNode.Instance.mainData;
            // These are guide eleven's preconditions: speed upgraded 5 times, systems unlocked for
            // level 10, and 100 gems to spend.
            data.upgradeDisasterSpeed(data.disasterDatas[0], 5);
            DataHandler<UnlockSystemDataHandler>.Instance.checkUnlockSystemByLevel(10);
            data.addGem(100);
            // Two boosts were extended before: the third can start the guide.
            Common.SetIntegerToUserDefaults(2, "guide11TriggerCount");
            // Disaster tab, second cell, then freeBtn extends a boost a third time, which meets
            // the count set above.
            Tap("tabBtn3");
            Tap("cellList.1");
            Tap("freeBtn");
            Program.Run(0.5f);
            Assert.Equal("Spend gems in the Earn shop for bigger boosts.", Dialogue);

            Tap("goBtn");
            Assert.Equal("Tap a boost to buy it with gems.", Dialogue);
            Tap("list.0");
            Assert.Null(Dialogue);
            // The saved JSON must record guide 11 with one trigger, one completion, stepId 2 and
            // complete true.
            Assert.Contains("\"11\":{\"id\":11,\"triggerCount\":1,\"completeCount\":1,\"stepId\":2,\"complete\":true", PlayerPrefs.GetString("guide"));
        }

        [Fact]
        public void ACompletedGuideDoesNotTriggerAgain()
        {
            StartPastTheFirstGuide();
            // 150 gold lets the disaster be upgraded, which starts the upgrade guide after a
            // second.
            EducationUI.EducationNode.Instance.mainData.addGold(150);
            Program.Run(1f);
            Assert.Equal("Your disaster can be upgraded. Open its tab.", Dialogue);
            Tap("tabBtn3");
            Assert.Equal("Tap an upgrade to make it stronger.", Dialogue);
            Tap("cellList.1");
            Assert.Null(Dialogue);

            // After the guide completes, switching tabs and waiting 2 s shows tab 3's tips marker
            // but no dialogue.
            Tap("tabBtn2");
            Program.Run(2f);
            Assert.True(EducationUI.EducationNode.Instance.bottomNode.tabBtn3.tipsNode.visible);
            Assert.Null(Dialogue);
        }
    }
}
