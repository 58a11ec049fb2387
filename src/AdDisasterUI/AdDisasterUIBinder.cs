/*
 * Maps each AdDisaster class to its package URL, so that package creation builds these types.
 * BindAll must run before any of these items is created, nested ones included.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdDisasterUI
{
    public class AdDisasterUIBinder
    {
        public static void BindAll()
        {
            // Each call sets its own URL mapping, so the order of these lines does not matter;
            // only doing them before creation does.
            UIObjectFactory.SetPackageItemExtension(AdDisasterNode.URL, typeof(AdDisasterNode));
            UIObjectFactory.SetPackageItemExtension(AdDisasterBarNode.URL, typeof(AdDisasterBarNode));
            UIObjectFactory.SetPackageItemExtension(AdDisasterAdapterNode.URL, typeof(AdDisasterAdapterNode));
            UIObjectFactory.SetPackageItemExtension(AdDisasterMainNode.URL, typeof(AdDisasterMainNode));
        }
    }
}
