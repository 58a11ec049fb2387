using FairyGUI;

namespace RankUI
{
    /// <summary>
    /// The rank of one area. status 0 is a locked area, with tipsLabel1 telling how to unlock it;
    /// 1 is an area the player has joined. The list holds the rows the rank server returned, the
    /// player's own marked, and follows them as new ones arrive.
    /// </summary>
    public class RankJoinedNode : GComponent
    {
        public Controller status;
        public GTextField tipsLabel1;
        public GTextField countLabel;
        public GList list;
        public const string URL = "ui://r4nkui00a3";

        private RankData _rankData;

        /// <summary>
        /// Shows the player's own count and the rows of the day or week rank of the area.
        /// </summary>
        public void reloadView(RankControllerType type, int eventId)
        {
            RankData rankData = type == RankControllerType.Day
                ? DataHandler<RankDataHandler>.Instance.dayRankDatas[eventId]
                : DataHandler<RankDataHandler>.Instance.weekRankDatas[eventId];
            countLabel.text = ObjectConvert.toMPString(rankData.bmobRank.count);

            if (_rankData != null)
            {
                _rankData.rankUpdateEvent -= reloadList;
            }
            _rankData = rankData;
            _rankData.rankUpdateEvent += reloadList;
            reloadList();
        }

        private void reloadList()
        {
            list.numItems = _rankData.rankList.Count;
        }

        private void listItemRenderer(int index, GObject obj)
        {
            BmobRank row = _rankData.rankList[index];
            (obj as RankCellNode).reloadView(index + 1, row, row.userId == DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId);
        }

        public override void Dispose()
        {
            if (_rankData != null)
            {
                _rankData.rankUpdateEvent -= reloadList;
                _rankData = null;
            }
            base.Dispose();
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
            list = (GList)GetChildAt(2);
            list.itemRenderer = listItemRenderer;
        }
    }
}
