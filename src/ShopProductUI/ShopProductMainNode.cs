/*
 * A FairyGUI component that pairs a background image with a ShopProductAdapterNode, both taken
 * from its children by index after it is built from the package.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace ShopProductUI
{
	public class ShopProductMainNode : GComponent
	{
		public GImage bg;
		public ShopProductAdapterNode adapterNode;
		public const string URL = "ui://ga8a8pe0qqb013";

		public static ShopProductMainNode CreateInstance()
		{
			return (ShopProductMainNode)UIPackage.CreateObject("ShopProductUI", "ShopProductMainNode");
		}

		public ShopProductMainNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			// The cast only succeeds if child 1 was created as a ShopProductAdapterNode.
			adapterNode = (ShopProductAdapterNode)GetChildAt(1);
		}
	}
}
