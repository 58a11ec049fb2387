/*
 * Exposes the upgrade panel's named children and its show transition as typed fields. After the
 * base builds the component, each field is taken by child or transition index. The panel pairs a
 * LittleUpgradeNode and a BigUpgradeNode, each with a label, alongside free and close buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdFreeUpgradePropUI
{
    public class AdFreeUpgradeNode : GComponent
    {
        public GImage bg;
        public GImage titleNode;
        public GTextField titleLabel;
        public LittleUpgradeNode lastNode;
        public GTextField lastLabel;
        public BigUpgradeNode nextNode;
        public GTextField nextLabel;
        public GButton freeBtn;
        public GButton closeButton;
        public Transition showAni;

        public const string URL = "ui://fon1ciaz8ujw1";

        public static AdFreeUpgradeNode CreateInstance()
        {
            return (AdFreeUpgradeNode)UIPackage.CreateObject("AdFreeUpgradePropUI", "AdFreeUpgradeNode");
        }

        public AdFreeUpgradeNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)this.GetChildAt(0);
            titleNode = (GImage)this.GetChildAt(1);
            // Child 2 is skipped, so titleLabel comes from index 3; reordering the children in the
            // package moves every later binding.
            titleLabel = (GTextField)this.GetChildAt(3);
            // The casts at 4 and 7 need LittleUpgradeNode and BigUpgradeNode to be registered
            // before this panel is built.
            lastNode = (LittleUpgradeNode)this.GetChildAt(4);
            lastLabel = (GTextField)this.GetChildAt(5);
            nextNode = (BigUpgradeNode)this.GetChildAt(7);
            nextLabel = (GTextField)this.GetChildAt(8);
            freeBtn = (GButton)this.GetChildAt(9);
            closeButton = (GButton)this.GetChildAt(10);
            // Transitions have their own index range, separate from children; 0 is the first
            // transition declared on this component.
            showAni = this.GetTransitionAt(0);
        }
    }
}
