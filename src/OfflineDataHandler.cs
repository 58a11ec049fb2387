/*
 * Loads offline.json into an OfflineConfig exposed read-only, and keeps public gold amounts for
 * offline earnings before and after the multiplier. Loading and saving user data defer to the base
 * handler.
 */
using GameLib.Assets;
using UnityEngine;

/// <summary>
/// 離線資料
/// </summary>
public sealed class OfflineDataHandler : DataHandler<OfflineDataHandler>
{
	private OfflineConfig _offlineConfig;
	public OfflineConfig offlineConfig
	{
		get { return _offlineConfig; }
	}
	//当前离线收益
	public double originOfflineAddGold;
	// 经过倍率D计算过的收益B
	public double offlineAddGold;//经过倍率计算后得到的离线金额
    public int resourceGoldKey;
	
	protected override void OnInit()
	{
		_configRelativeURL = "offline.json";
		_tableName = "offline";
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);

		_offlineConfig = new OfflineConfig();
		_offlineConfig.ReloadConfig(_config);
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();
	}

	public override void CleanCacheData()
	{
	}

	public override void SaveCacheData()
	{		
		base.SaveCacheData();
	}
}
