using FairyGUI;

namespace RankUI
{
    public class RankUIBinder
    {
        /// <summary>
        /// Run before creating any RankUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(RankAdapterNode.URL, typeof(RankAdapterNode));
            UIObjectFactory.SetPackageItemExtension(RankCellNode.URL, typeof(RankCellNode));
            UIObjectFactory.SetPackageItemExtension(RankJoinedNode.URL, typeof(RankJoinedNode));
            UIObjectFactory.SetPackageItemExtension(RankMainNode.URL, typeof(RankMainNode));
            UIObjectFactory.SetPackageItemExtension(RankNode.URL, typeof(RankNode));
        }
    }
}
