/*
 * Shop panel of the ShopProductUI package. ConstructFromXML exposes child 1, the product list, as
 * list; child 0 stays unbound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace ShopProductUI
{
	public class ShopProductNode : GComponent
	{
		public GList list;
		public const string URL = "ui://ga8a8pe0h2760";

		public static ShopProductNode CreateInstance()
		{
			return (ShopProductNode)UIPackage.CreateObject("ShopProductUI", "ShopProductNode");
		}

		public ShopProductNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The list's default item is ShopProductCellNode.
			list = (GList)GetChildAt(1);
		}
	}
}
