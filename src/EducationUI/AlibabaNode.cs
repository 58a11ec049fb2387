/*
 * Typed wrapper for a FairyGUI component that exposes only its time label, read from child index 1
 * once base XML construction finishes.
 */
namespace EducationUI
{
	using UnityEngine;
	using DG.Tweening;
	using FairyGUI;
	
	public partial class AlibabaNode : GComponent
	{
		public GTextField timeLabel;
		public const string URL = "ui://i5c3g3lsq6oqtadj5t";

		public static AlibabaNode CreateInstance()
		{
			return (AlibabaNode)UIPackage.CreateObject("EducationUI", "AlibabaNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			timeLabel = (GTextField)GetChildAt(1);
		}
	}
}
