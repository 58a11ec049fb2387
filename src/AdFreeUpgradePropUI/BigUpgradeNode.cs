/*
 * Exposes one loader of the upgrade package's big node. After base construction, child 1 is cast
 * to GLoader and kept as iconNode, so callers can set what it shows.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdFreeUpgradePropUI
{
    public class BigUpgradeNode : GComponent
    {
        public GLoader iconNode;
        public const string URL = "ui://fon1ciaz8ujw8";

        public static BigUpgradeNode CreateInstance()
        {
            return (BigUpgradeNode)UIPackage.CreateObject("AdFreeUpgradePropUI", "BigUpgradeNode");
        }

        public BigUpgradeNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 gets no field, and this cast throws if index 1 is not a loader.
            iconNode = (GLoader)this.GetChildAt(1);
        }
    }
}
