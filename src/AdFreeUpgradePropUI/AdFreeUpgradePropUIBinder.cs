/*
 * Maps the five AdFreeUpgradePropUI classes to their package URLs, so that creating those items
 * yields these types. BindAll must run before any item is created, nested ones included.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdFreeUpgradePropUI
{
    public class AdFreeUpgradePropUIBinder
    {
        public static void BindAll()
        {
            // Each call sets a separate URL mapping, so the order of registration does not matter;
            // registering everything before creation does.
            UIObjectFactory.SetPackageItemExtension(AdFreeUpgradeAdapterNode.URL, typeof(AdFreeUpgradeAdapterNode));
            UIObjectFactory.SetPackageItemExtension(AdFreeUpgradeNode.URL, typeof(AdFreeUpgradeNode));
            UIObjectFactory.SetPackageItemExtension(LittleUpgradeNode.URL, typeof(LittleUpgradeNode));
            UIObjectFactory.SetPackageItemExtension(BigUpgradeNode.URL, typeof(BigUpgradeNode));
            UIObjectFactory.SetPackageItemExtension(AdFreeUpgradeMainNode.URL, typeof(AdFreeUpgradeMainNode));
        }
    }
}
