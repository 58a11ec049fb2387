/*
 * Wraps the AdDisaster adapter component. After base construction, child 0 is stored as
 * adapterNode, which gives the path from the main node to the adapter and then to its mainNode
 * panel.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdDisasterUI
{
    public class AdDisasterMainNode : GComponent
    {
        public AdDisasterAdapterNode adapterNode;
        public const string URL = "ui://wztywy80tmtb3";

        public static AdDisasterMainNode CreateInstance()
        {
            // The cast succeeds only once AdDisasterUIBinder.BindAll has mapped this URL to this
            // class.
            return (AdDisasterMainNode)UIPackage.CreateObject("AdDisasterUI", "AdDisasterMainNode");
        }

        public AdDisasterMainNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (AdDisasterAdapterNode)this.GetChildAt(0);
        }
    }
}
