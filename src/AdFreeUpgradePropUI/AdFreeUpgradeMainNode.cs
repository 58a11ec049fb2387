/*
 * Wraps the AdFreeUpgrade adapter component. After the base has built the component, child 0 is
 * cast to AdFreeUpgradeAdapterNode and kept in adapterNode for callers.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdFreeUpgradePropUI
{
    public class AdFreeUpgradeMainNode : GComponent
    {
        public AdFreeUpgradeAdapterNode adapterNode;
        public const string URL = "ui://fon1ciaz8ujwd";

        public static AdFreeUpgradeMainNode CreateInstance()
        {
            // Package and item names must match the registered URL; without
            // AdFreeUpgradePropUIBinder.BindAll the created object is a plain component and this
            // cast throws.
            return (AdFreeUpgradeMainNode)UIPackage.CreateObject("AdFreeUpgradePropUI", "AdFreeUpgradeMainNode");
        }

        public AdFreeUpgradeMainNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (AdFreeUpgradeAdapterNode)this.GetChildAt(0);
        }
    }
}
