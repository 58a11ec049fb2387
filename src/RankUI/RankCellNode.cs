/*
 * Shows one rank row: ConstructFromXML takes the controller and labels by index, and reloadView
 * fills them, so it needs construction first and a non-null bmobRank.
 */
using FairyGUI;

namespace RankUI
{
    /// <summary>
    /// One row of a rank: the place, the player's name and count. status 1 marks the player's
    /// own row.
    /// </summary>
    public class RankCellNode : GComponent
    {
        public Controller status;
        public GTextField rankLabel;
        public GTextField nameLabel;
        public GTextField countLabel;
        public const string URL = "ui://r4nkui00a4";

        public void reloadView(int rank, BmobRank bmobRank, bool self)
        {
            // Set on every call, so a reused cell loses the highlight when it shows another
            // player.
            status.selectedIndex = self ? 1 : 0;
            rankLabel.text = rank.ToString();
            nameLabel.text = bmobRank.name;
            // The count goes through ObjectConvert.toMPString rather than plain ToString.
            countLabel.text = ObjectConvert.toMPString(bmobRank.count);
        }

        public static RankCellNode CreateInstance()
        {
            return (RankCellNode)UIPackage.CreateObject("RankUI", "RankCellNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            status = GetControllerAt(0);
            rankLabel = (GTextField)GetChildAt(0);
            nameLabel = (GTextField)GetChildAt(1);
            countLabel = (GTextField)GetChildAt(2);
        }
    }
}
