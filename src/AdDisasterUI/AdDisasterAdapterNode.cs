/*
 * Exposes two children of an AdDisaster package component as typed fields. After the base builds
 * the component, child 0 becomes the AdDisasterNode panel and child 1 the close button. Callers
 * reach the panel's controls through mainNode.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdDisasterUI
{
    public class AdDisasterAdapterNode : GComponent
    {
        public AdDisasterNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://wztywy80tmtb0";

        public static AdDisasterAdapterNode CreateInstance()
        {
            return (AdDisasterAdapterNode)UIPackage.CreateObject("AdDisasterUI", "AdDisasterAdapterNode");
        }

        public AdDisasterAdapterNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast needs AdDisasterNode to be registered before construction; otherwise child
            // 0 is a plain component and the cast throws.
            mainNode = (AdDisasterNode)this.GetChildAt(0);
            closeButton = (GButton)this.GetChildAt(1);
        }
    }
}
