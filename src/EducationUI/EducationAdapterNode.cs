using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	/// <summary>
	/// The safe area of the main screen: the top bar and the bottom menu, over the world.
	/// </summary>
	public class EducationAdapterNode : GComponent
	{
		public TopNode topNode;
		public BottomNode bottomNode;
		public const string URL = "ui://i5c3g3ls7xqrtadiwy";

		public static EducationAdapterNode CreateInstance()
		{
			return (EducationAdapterNode)UIPackage.CreateObject("EducationUI", "EducationAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			topNode = (TopNode)GetChildAt(0);
			bottomNode = (BottomNode)GetChildAt(1);
		}
	}
}
