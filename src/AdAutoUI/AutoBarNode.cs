/*
 * Extends a progress bar with one typed field. After base construction, child 1 is cast to a text
 * field and kept as titleLabel, while GProgressBar still handles the bar's value.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdAutoUI
{
    public class AutoBarNode : GProgressBar
    {
        public GTextField titleLabel;
        public const string URL = "ui://w3iej3ugvt48d";

        public static AutoBarNode CreateInstance()
        {
            return (AutoBarNode)UIPackage.CreateObject("AdAutoUI", "AutoBarNode");
        }

        public AutoBarNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The index is 1, not 0; the first child has no field here, and this cast throws if
            // that slot holds something other than a text field.
            titleLabel = (GTextField)this.GetChildAt(1);
        }
    }
}
