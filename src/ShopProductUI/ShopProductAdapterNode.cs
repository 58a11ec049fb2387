/*
 * A FairyGUI component that wraps a label, a ShopProductNode and a close button. The fields are
 * bound by child index once the package XML has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace ShopProductUI
{
	public class ShopProductAdapterNode : GComponent
	{
		public GLabel resourceNode;
		public ShopProductNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://ga8a8pe0h276j";

		public static ShopProductAdapterNode CreateInstance()
		{
			return (ShopProductAdapterNode)UIPackage.CreateObject("ShopProductUI", "ShopProductAdapterNode");
		}

		public ShopProductAdapterNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are fetched by position, so reordering them in the package would break
			// these casts.
			resourceNode = (GLabel)GetChildAt(0);
			mainNode = (ShopProductNode)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
