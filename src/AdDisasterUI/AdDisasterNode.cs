/*
 * Exposes the AdDisaster panel's two controllers and its named children as typed fields. All of
 * them are found by position after the base has built the component from package data. Children
 * without a field stay reachable only through the base child list.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdDisasterUI
{
    public class AdDisasterNode : GComponent
    {
        public Controller hadGem;
        public Controller hadTips;
        public GImage bg;
        public GImage titleNode;
        public GTextField titleLabel;
        public GButton freeBtn;
        public GTextField titleDescLabel;
        public GButton gemBtn;
        public AdDisasterBarNode barNode2;
        public GRichTextField btnTipsLabel;
        public GButton goBtn;
        public const string URL = "ui://wztywy80qeu35";

        public static AdDisasterNode CreateInstance()
        {
            return (AdDisasterNode)UIPackage.CreateObject("AdDisasterUI", "AdDisasterNode");
        }

        public AdDisasterNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers are indexed apart from children: 0 is hadGem and 1 is hadTips, in the
            // order the package declares them.
            hadGem = this.GetControllerAt(0);
            hadTips = this.GetControllerAt(1);
            bg = (GImage)this.GetChildAt(0);
            titleNode = (GImage)this.GetChildAt(1);
            titleLabel = (GTextField)this.GetChildAt(2);
            freeBtn = (GButton)this.GetChildAt(3);
            titleDescLabel = (GTextField)this.GetChildAt(4);
            gemBtn = (GButton)this.GetChildAt(5);
            // Children 6 and 7 are skipped. The bar cast needs AdDisasterBarNode to be registered,
            // because the bar is created during this panel's construction.
            barNode2 = (AdDisasterBarNode)this.GetChildAt(8);
            // Child 9 is skipped, and this child must be a rich text field. A plain text field at
            // index 10 would make the cast throw.
            btnTipsLabel = (GRichTextField)this.GetChildAt(10);
            // The highest index used is 11, so the package must hold at least twelve children or
            // the lookup fails.
            goBtn = (GButton)this.GetChildAt(11);
        }
    }
}
