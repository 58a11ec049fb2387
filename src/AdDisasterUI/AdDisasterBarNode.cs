/*
 * Adds a typed title field to a progress bar. After the base builds the bar, child 1 is cast to a
 * text field and stored; GProgressBar keeps its own value and display logic.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdDisasterUI
{
    public class AdDisasterBarNode : GProgressBar
    {
        public GTextField titleLabel;
        public const string URL = "ui://wztywy80qeu39";

        public static AdDisasterBarNode CreateInstance()
        {
            return (AdDisasterBarNode)UIPackage.CreateObject("AdDisasterUI", "AdDisasterBarNode");
        }

        public AdDisasterBarNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is not bound here, and a package whose second child is not a text field
            // makes this cast throw.
            titleLabel = (GTextField)this.GetChildAt(1);
        }
    }
}
