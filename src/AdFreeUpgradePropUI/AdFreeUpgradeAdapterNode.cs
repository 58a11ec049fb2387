/*
 * Exposes a package component as a typed view: once FairyGUI builds it, the first child is held as
 * the main panel and the second as a close button.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdFreeUpgradePropUI
{
    public class AdFreeUpgradeAdapterNode : GComponent
    {
        public AdFreeUpgradeNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://fon1ciaz8ujw0";

        public static AdFreeUpgradeAdapterNode CreateInstance()
        {
            return (AdFreeUpgradeAdapterNode)UIPackage.CreateObject("AdFreeUpgradePropUI", "AdFreeUpgradeAdapterNode");
        }

        public AdFreeUpgradeAdapterNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call creates the children from the package data; the index lookups below
            // would fail if run before it.
            base.ConstructFromXML(xml);

            mainNode = (AdFreeUpgradeNode)this.GetChildAt(0);
            closeButton = (GButton)this.GetChildAt(1);
        }
    }
}
