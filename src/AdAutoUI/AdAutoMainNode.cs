/*
 * Wraps the AdAuto adapter component. After base construction, child 0 is cast and stored in
 * adapterNode. Callers then reach the panel through adapterNode.mainNode.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdAutoUI
{
    public class AdAutoMainNode : GComponent
    {
        public AdAutoAdapterNode adapterNode;
        public const string URL = "ui://w3iej3ugl8tp7";

        public static AdAutoMainNode CreateInstance()
        {
            // The cast works only after AdAutoUIBinder.BindAll has mapped this URL to this class;
            // without that mapping the package yields a plain component and the cast throws.
            return (AdAutoMainNode)UIPackage.CreateObject("AdAutoUI", "AdAutoMainNode");
        }

        public AdAutoMainNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (AdAutoAdapterNode)this.GetChildAt(0);
        }
    }
}
