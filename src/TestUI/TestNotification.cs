using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace TestUI
{
    public class TestNotification
    {
        /// <summary>
        /// Notification name. The value equals the constant's name.
        /// </summary>
        public const string CopyUserId = "CopyUserId";

    }
}
