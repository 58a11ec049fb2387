/*
 * Maps each custom class of the SignTaskUI package to its package item URL in FairyGUI's
 * UIObjectFactory. Items created from that package, directly or nested in another layout, are then
 * built as these subclasses. Typed fields set in ConstructFromXML, such as SignTaskNode.signNode,
 * rely on this, and a class added to the package needs its own line here.
 */
using FairyGUI;

namespace SignTaskUI
{
    public class SignTaskUIBinder
    {
        /// <summary>
        /// Run before creating any SignTaskUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            // Each call only records a URL-to-type entry that is used at creation time, so the
            // order of these lines does not matter.
            UIObjectFactory.SetPackageItemExtension(AchievementCellNode.URL, typeof(AchievementCellNode));
            UIObjectFactory.SetPackageItemExtension(AchievementNode.URL, typeof(AchievementNode));
            UIObjectFactory.SetPackageItemExtension(GetBtn.URL, typeof(GetBtn));
            UIObjectFactory.SetPackageItemExtension(GetRewardAdapterNode.URL, typeof(GetRewardAdapterNode));
            UIObjectFactory.SetPackageItemExtension(GetRewardMainNode.URL, typeof(GetRewardMainNode));
            UIObjectFactory.SetPackageItemExtension(GetRewardNode.URL, typeof(GetRewardNode));
            UIObjectFactory.SetPackageItemExtension(SignCellNode.URL, typeof(SignCellNode));
            UIObjectFactory.SetPackageItemExtension(SignLongCellNode.URL, typeof(SignLongCellNode));
            UIObjectFactory.SetPackageItemExtension(SignNode.URL, typeof(SignNode));
            UIObjectFactory.SetPackageItemExtension(SignTaskAdapterNode.URL, typeof(SignTaskAdapterNode));
            UIObjectFactory.SetPackageItemExtension(SignTaskMainNode.URL, typeof(SignTaskMainNode));
            UIObjectFactory.SetPackageItemExtension(SignTaskNode.URL, typeof(SignTaskNode));
            UIObjectFactory.SetPackageItemExtension(TabNode.URL, typeof(TabNode));
            UIObjectFactory.SetPackageItemExtension(TaskCellNode.URL, typeof(TaskCellNode));
            UIObjectFactory.SetPackageItemExtension(TaskNode.URL, typeof(TaskNode));
        }
    }
}
