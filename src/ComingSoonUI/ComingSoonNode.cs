/*
 * Binds the coming-soon panel's first five children, in order, to typed fields: two images, two
 * text fields and the double-up button.
 */
using FairyGUI;

namespace ComingSoonUI
{
    public class ComingSoonNode : GComponent
    {
        public GImage bg;
        public GImage titleNode;
        public GTextField titleLabel;
        public GTextField descLabel;
        public ComingSoonDoubleUpButton doubleBtn;
        public const string URL = "ui://gv336l6ml4gq1";

        public static ComingSoonNode CreateInstance()
        {
            return (ComingSoonNode)UIPackage.CreateObject("ComingSoonUI", "ComingSoonNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            titleNode = (GImage)GetChildAt(1);
            titleLabel = (GTextField)GetChildAt(2);
            descLabel = (GTextField)GetChildAt(3);
            // This cast works only while the binder has mapped the double-up button URL to its
            // class.
            doubleBtn = (ComingSoonDoubleUpButton)GetChildAt(4);
        }
    }
}
