/*
 * A shop cell button for one ShopProductConfig. ConstructFromXML binds three labels by child
 * index. ReloadData needs that build to have run; it keeps the config in Config and fills the
 * labels with localized text.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace ShopProductUI
{
	/// <summary>
	/// One product of the gem shop; a tap buys Config.
	/// </summary>
	public class ShopProductCellNode : GButton
	{
		public GTextField titleLabel;
		public GTextField descLabel;
		public GTextField priceLabel;
		public const string URL = "ui://ga8a8pe0h2766";

		public ShopProductConfig Config { get; private set; }

		public void ReloadData(ShopProductConfig config)
		{
			Config = config;
			titleLabel.text = Common.LocalizedStringForKey(config.Title);
			descLabel.text = Common.LocalizedStringForKey(config.Desc);
			// The localized "$ {0}" string is the format and Price fills {0}. A Price of 5 shows
			// "$ 5" when the translation keeps the placeholder.
			priceLabel.text = string.Format(Common.LocalizedStringForKey("$ {0}"), config.Price);
		}

		public static ShopProductCellNode CreateInstance()
		{
			return (ShopProductCellNode)UIPackage.CreateObject("ShopProductUI", "ShopProductCellNode");
		}

		public ShopProductCellNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			titleLabel = (GTextField)GetChildAt(1);
			descLabel = (GTextField)GetChildAt(2);
			priceLabel = (GTextField)GetChildAt(3);
		}
	}
}
