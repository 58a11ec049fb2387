/*
 * Exposes the AdAuto panel's controller and its named children as typed fields. All of them are
 * looked up by position once the base has built the component from package data, so the field
 * layout is tied to the package's child order.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdAutoUI
{
    public class AdAutoNode : GComponent
    {
        public Controller hadGem;
        public GImage bg;
        public GImage titleNode;
        public GTextField titleLabel;
        public GButton freeBtn;
        public GButton gemBtn;
        public AutoBarNode barNode2;
        public const string URL = "ui://w3iej3ugl8tp8";

        public static AdAutoNode CreateInstance()
        {
            return (AdAutoNode)UIPackage.CreateObject("AdAutoUI", "AdAutoNode");
        }

        public AdAutoNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers have their own index range, separate from children, so index 0 here is
            // the first controller and not the bg image.
            hadGem = this.GetControllerAt(0);
            bg = (GImage)this.GetChildAt(0);
            titleNode = (GImage)this.GetChildAt(1);
            titleLabel = (GTextField)this.GetChildAt(2);
            freeBtn = (GButton)this.GetChildAt(3);
            // Children 4, 6 and 7 get no field. If the package order changes, these indexes reach
            // different objects and the casts may throw.
            gemBtn = (GButton)this.GetChildAt(5);
            // The cast needs AutoBarNode to be registered before this panel is created, because
            // the bar is built as part of this component's construction.
            barNode2 = (AutoBarNode)this.GetChildAt(8);
        }
    }
}
