/*
 * Holds one ResourceData per resource id listed under "config" in resource.json, with a
 * ResourceConfig for each. User data fills each record from its saved entry under "main", falling
 * back to the config's initData. Saving writes each record's Data back under "main", keyed by the
 * id as a string. Lookups, enough checks and shortfall queries all go through GetCacheData.
 */
using System.Collections.Generic;
using Protobuf;
using GameLib.Assets;
using UnityEngine;

/// <summary>
/// 玩家資源狀態
/// </summary>
internal sealed class ResourceDataHandler : DataHandler<ResourceDataHandler>
{
	public const string WebSocketModuleResource = "Resource";

	public Dictionary<int, ResourceData> resourceDatas => _resourceDatas;
	
	private Dictionary<int, ResourceConfig> _resourceConfigs;
	private Dictionary<int, ResourceData> _resourceDatas;

	protected override void OnInit()
	{
		_resourceConfigs = new Dictionary<int, ResourceConfig>();
		_resourceDatas = new Dictionary<int, ResourceData>();
        _configRelativeURL = "resource.json";
		_tableName = "resource";
	}

	public override void CleanCacheData()
	{
		_resourceDatas.Clear();
		// Clearing leaves _resourceDatas empty, which OnLoadUserData needs because Dictionary.Add
		// throws on a repeated id; it also asks ObjectDataHandler to clean its data of type
		// resource.
		ConfigHandler<ObjectDataHandler>.Instance.CleanDataByType("resource");
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);

		_resourceConfigs.Clear();
		Dictionary<string, object> config = _config.dictionaryValue("config", null);

		foreach(KeyValuePair<string, object> kv in config)
		{
			ResourceConfig resourceConfig =  new ResourceConfig();
			_resourceConfigs.Add(kv.Key.toInt(), resourceConfig);
			resourceConfig.ReloadConfig(kv.Value.toDictionary());
		}
	}

	protected override void OnLoadUserData()
	{
        var configData = _config.dictionaryValue("config", null);
        var mainData = _userData.dictionaryValue("main", null);
        foreach (var info in configData)
        {
            var data = new ResourceData();
            _resourceDatas.Add(info.Key.toInt(), data);
            object d1 = null;
            // Fallback order is the saved main entry, then the initData.main entry for the same
            // id, then a dictionary holding only the id; for example, a resource added to config
            // after the player's last save starts from its initData values.
            if (mainData != null && mainData.TryGetValue(info.Key, out d1))
            {
                data.ReloadData(d1.toDictionary());
            }
            else
            {
                var mainInfo = _config.dictionaryValue("initData").dictionaryValue("main").dictionaryValue(info.Key);
                if (mainInfo == null)
                {
                    mainInfo = new Dictionary<string, object>
                    {{
                        "id", info.Key
                    }};
                }
                data.ReloadData(mainInfo);
            }
        }
	}
	
	public override void SaveCacheData()
	{
		Dictionary<string, object> mainData = _userData.dictionaryValue("main", null);
		// The main dictionary is created if absent, and each record overwrites only its own id
		// key, so entries for ids not loaded stay as they were.
		if(mainData == null)
		{
			mainData = new Dictionary<string, object>();
			_userData["main"] = mainData;
		}
		
		foreach(KeyValuePair<int, ResourceData> kv in _resourceDatas)
		{
			mainData[kv.Key.ToString()] = kv.Value.Data;
		}		

		base.SaveCacheData();
	}

	public ResourceConfig GetCacheConfig(int id)
	{
		return _resourceConfigs.objectValue(id, null);
	}
	
	public ResourceData GetCacheData(int id)
	{
		return _resourceDatas.objectValue(id, null);
	}

	//查询资源是否足够
	public bool CheckEnough(int id, double cost)
	{
		return GetCacheData(id).CheckEnough(cost);
	}
	
	//查询资源缺少的数量
	public double GetLackCount(int id, double cost)
	{
		return GetCacheData(id).GetLackCount(cost);
	}

	public void resetResource(int id)
	{
		var data = GetCacheData(id);
		
		// Restores the record from initData.main for that id and saves at once.
		var initData = _config.dictionaryValue("initData").dictionaryValue("main").dictionaryValue(id.ToString());

		data.ReloadData(initData);
		
		SaveCacheData();
	}
}
