/*
 * Typed wrapper for the EducationGuideNode component. After the base builds its children from XML,
 * only the third child (index 2) is cached, as a graph field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public class EducationGuideNode : GComponent
	{
		public GGraph guideSa;
		public const string URL = "ui://i5c3g3ls9vsrtadj2k";

		public static EducationGuideNode CreateInstance()
		{
			return (EducationGuideNode)UIPackage.CreateObject("EducationUI", "EducationGuideNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			guideSa = (GGraph)GetChildAt(2);
		}
	}
}
