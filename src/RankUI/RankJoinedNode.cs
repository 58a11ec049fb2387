using FairyGUI;

namespace RankUI
{
    /// <summary>
    /// The rank of one area. status 0 is a locked area, with tipsLabel1 telling how to unlock it;
    /// 1 is an area the player has joined.
    /// </summary>
    public class RankJoinedNode : GComponent
    {
        public Controller status;
        public GTextField tipsLabel1;
        public GTextField countLabel;
        public const string URL = "ui://r4nkui00a3";

        /// <summary>
        /// Shows the player's own count of the day or week rank of the area.
        /// </summary>
        public void reloadView(RankControllerType type, int eventId)
        {
            RankData rankData = type == RankControllerType.Day
                ? DataHandler<RankDataHandler>.Instance.dayRankDatas[eventId]
                : DataHandler<RankDataHandler>.Instance.weekRankDatas[eventId];
            countLabel.text = ObjectConvert.toMPString(rankData.bmobRank.count);
        }

        public static RankJoinedNode CreateInstance()
        {
            return (RankJoinedNode)UIPackage.CreateObject("RankUI", "RankJoinedNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            status = GetControllerAt(0);
            tipsLabel1 = (GTextField)GetChildAt(0);
            countLabel = (GTextField)GetChildAt(1);
        }
    }
}
