/*
 * Exposes one loader of the upgrade package's little node. After base construction, child 1 is
 * cast to GLoader and stored as iconNode for callers to set.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdFreeUpgradePropUI
{
    public class LittleUpgradeNode : GComponent
    {
        public GLoader iconNode;
        public const string URL = "ui://fon1ciaz8ujw4";

        public static LittleUpgradeNode CreateInstance()
        {
            return (LittleUpgradeNode)UIPackage.CreateObject("AdFreeUpgradePropUI", "LittleUpgradeNode");
        }

        public LittleUpgradeNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The index is 1, not 0, matching BigUpgradeNode; a different type at this slot makes
            // the cast throw.
            iconNode = (GLoader)this.GetChildAt(1);
        }
    }
}
