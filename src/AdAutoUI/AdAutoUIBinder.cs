/*
 * Maps each AdAuto class to its package URL, so that FairyGUI builds these types when it creates
 * the matching items. BindAll must run before any of them is created, including as nested
 * children; otherwise the casts in their ConstructFromXML and CreateInstance fail.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace AdAutoUI
{
    public class AdAutoUIBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(AdAutoAdapterNode.URL, typeof(AdAutoAdapterNode));
            UIObjectFactory.SetPackageItemExtension(AdAutoMainNode.URL, typeof(AdAutoMainNode));
            UIObjectFactory.SetPackageItemExtension(AdAutoNode.URL, typeof(AdAutoNode));
            UIObjectFactory.SetPackageItemExtension(AutoBarNode.URL, typeof(AutoBarNode));
        }
    }
}
