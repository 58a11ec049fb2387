using FairyGUI;

namespace RankUI
{
    /// <summary>
    /// The rank panel: day and week buttons, the area shown and the buttons that step through the
    /// areas.
    /// </summary>
    public class RankNode : GComponent
    {
        public GButton dailyBtn;
        public GButton weeklyBtn;
        public GButton prevBtn;
        public GButton nextBtn;
        public GTextField eventNameLabel;
        public RankJoinedNode joinedNode;
        public const string URL = "ui://r4nkui00a2";

        public static RankNode CreateInstance()
        {
            return (RankNode)UIPackage.CreateObject("RankUI", "RankNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            dailyBtn = (GButton)GetChildAt(1);
            weeklyBtn = (GButton)GetChildAt(2);
            prevBtn = (GButton)GetChildAt(3);
            nextBtn = (GButton)GetChildAt(4);
            eventNameLabel = (GTextField)GetChildAt(5);
            joinedNode = (RankJoinedNode)GetChildAt(6);
        }
    }
}
