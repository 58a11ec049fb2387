/*
 * Component that binds its first controller as eventStatus once constructed, giving code a handle
 * to switch that controller's pages.
 */
using FairyGUI;

namespace EducationBgUI
{
    public class EducationBgNode : GComponent
    {
        public Controller eventStatus;
        public const string URL = "ui://7h9qul18g3syb";

        public static EducationBgNode CreateInstance()
        {
            return (EducationBgNode)UIPackage.CreateObject("EducationBgUI", "EducationBgNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            eventStatus = GetControllerAt(0);
        }
    }
}
