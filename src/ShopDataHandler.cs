using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The products of shop.bytes and the player's purchases (table "shop", one entry per product id).
/// </summary>
public sealed class ShopDataHandler : DataHandler<ShopDataHandler>
{
	private ShopConfigRoot _configRoot;

	public Dictionary<int, ShopProductData> shopProductDatas { get; private set; }

	/// <summary>
	/// Ads are removed once the remove-ads product is bought.
	/// </summary>
	public bool adsRemoved
	{
		get { return shopProductDatas[ShopProductId.RemoveAds].currentCount > 0; }
	}

	protected override void OnInit()
	{
		isProtobuf = true;
		_configRelativeURL = "shop.bytes";
		_tableName = "shop";
		shopProductDatas = new Dictionary<int, ShopProductData>();
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_configRoot = ShopConfigRoot.Parser.ParseFrom(textAsset.bytes);
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();

		shopProductDatas.Clear();
		foreach (ShopProductConfig config in _configRoot.Config.Values)
		{
			string key = config.ProductId.ToString();
			ShopProductData data = new ShopProductData();
			data.reloadData(_userData.dictionaryValue(key, null), config);
			_userData[key] = data.toCacheData();
			shopProductDatas[config.ProductId] = data;
		}
	}

	public override void SaveCacheData()
	{
		foreach (ShopProductData data in shopProductDatas.Values)
		{
			data.toCacheData();
		}
		base.SaveCacheData();
	}

	/// <summary>
	/// The products of one ShopProductType, in table order.
	/// </summary>
	public List<ShopProductConfig> GetShopProducts(string type)
	{
		List<ShopProductConfig> list = new List<ShopProductConfig>();
		foreach (ShopProductConfig config in _configRoot.Config.Values)
		{
			if (config.Type == type)
			{
				list.Add(config);
			}
		}
		return list;
	}

	/// <summary>
	/// The purchase has been rewarded and followed up: its count is saved.
	/// </summary>
	public void removeVerifiedIAPData(int productId)
	{
		SaveCacheData();
	}
}
