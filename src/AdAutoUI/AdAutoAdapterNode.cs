/*
 * Exposes two children of an AdAuto package component as typed fields. After the base has built
 * the component from package data, the AdAutoNode panel and the close button are picked out by
 * child position, so callers can use them without indexing.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdAutoUI
{
    public class AdAutoAdapterNode : GComponent
    {
        public AdAutoNode mainNode;
        public GButton closeButton;
        public const string URL = "ui://w3iej3ugl8tp5";

        public static AdAutoAdapterNode CreateInstance()
        {
            return (AdAutoAdapterNode)UIPackage.CreateObject("AdAutoUI", "AdAutoAdapterNode");
        }

        public AdAutoAdapterNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indexes follow the child order set in the package; if the package has another type
            // at index 0 or 1, these casts throw.
            mainNode = (AdAutoNode)this.GetChildAt(0);
            closeButton = (GButton)this.GetChildAt(1);
        }
    }
}
