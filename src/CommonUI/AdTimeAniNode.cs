using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
	/// <summary>
	/// The "+time" label a boost window floats up when it adds time.
	/// </summary>
	public class AdTimeAniNode : GComponent
	{
		public GTextField titleLabel;
		public const string URL = "ui://cmmnui01t0";

		public static AdTimeAniNode CreateInstance()
		{
			return (AdTimeAniNode)UIPackage.CreateObject("CommonUI", "AdTimeAniNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			titleLabel = (GTextField)GetChildAt(0);
		}
	}
}
