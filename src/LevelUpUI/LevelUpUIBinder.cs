using FairyGUI;

namespace LevelUpUI
{
    public class LevelUpUIBinder
    {
        /// <summary>
        /// Run before creating any LevelUpUI item, or the casts to these classes fail.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(LevelUpRewardAdapterNode.URL, typeof(LevelUpRewardAdapterNode));
            UIObjectFactory.SetPackageItemExtension(LevelUpRewardMainNode.URL, typeof(LevelUpRewardMainNode));
            UIObjectFactory.SetPackageItemExtension(LevelUpRewardNode.URL, typeof(LevelUpRewardNode));
        }
    }
}
