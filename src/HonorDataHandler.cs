/*
 * Loads the medal group config from honor.json. On user data load it rebuilds the player's
 * HonorGroupData from the saved "honor" entry and writes the group's cache form back under
 * "honor". Cleaning the cache does nothing.
 */
using System.Collections.Generic;
using GameLib.Assets;
using UnityEngine;

/// <summary>
/// 玩家勳章資料
/// </summary>
public class HonorDataHandler : DataHandler<HonorDataHandler>
{
    public HonorGroupConfig honorGroupConfig;
	public HonorGroupData honorGroup;
    
    protected override void OnInit()
	{
		_configRelativeURL = "honor.json";
		_tableName = "honor";
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);

		honorGroupConfig = new HonorGroupConfig(_config);
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();

		honorGroup = new HonorGroupData();
	    honorGroup.reloadData(_userData.dictionaryValue("honor", null), honorGroupConfig);
	    _userData["honor"] = honorGroup.toCacheData();
	}

	public override void CleanCacheData()
	{
	}

	public override void SaveCacheData()
	{
		honorGroup.toCacheData();
		base.SaveCacheData();
	}
}
