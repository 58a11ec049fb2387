/*
 * Loads house configs from the "property" list of house.json, keyed by id. On user data load it
 * merges them with the saved "list" into one HouseData per id, exposed as a dictionary, an array
 * and a list.
 */
using System.Collections.Generic;
using GameLib.Assets;
using UnityEngine;

public sealed class HouseDataHandler : DataHandler<HouseDataHandler>
{
	private Dictionary<int, HouseConfig> _houseConfigs;
	private Dictionary<int, HouseData> _houseDatas;

	public Dictionary<int, HouseData> houseDatas
	{
		get { return _houseDatas; }
	}
	public HouseData[] houseDataArray { get; private set; }
	public List<HouseData> houseDataList { get; private set; }
	
	protected override void OnInit()
	{
        _configRelativeURL = "house.json";
		_tableName = "house";
		hasTableExtraPrefix = true;

		_houseConfigs = new Dictionary<int, HouseConfig>();
		_houseDatas = new Dictionary<int, HouseData>();
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);

		_houseConfigs.Clear();
		// An entry with a repeated id overwrites the earlier one, since the indexer is used rather
		// than Add.
		List<object> list = _config.listValue("property", null);
		foreach(object obj in list)
		{
			HouseConfig houseConfig = new HouseConfig(obj.toDictionary());
			_houseConfigs[houseConfig.id] = houseConfig;
		}
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();
		_houseDatas.Clear();

		loadUserData("list", _houseDatas, _houseConfigs);

		houseDataArray = _houseDatas.getValues();
		houseDataList = _houseDatas.getValuesList();
	}	

	public override void SaveCacheData()
	{
		foreach(KeyValuePair<int, HouseData> kv in _houseDatas)
		{
			kv.Value.toDictionary();
		}

		base.SaveCacheData();
	}

	private void loadUserData(string key, Dictionary<int, HouseData> cds, Dictionary<int, HouseConfig> ccs)
	{
		List<object> list = _userData.listValue(key);
		if(list != null)
		{
			foreach(object obj in list)
			{
				HouseData data = new HouseData();
				data.reloadDataByData(obj.toDictionary(), ccs);
				
				cds[data.id] = data;
			}
		}
		
		// Every config id without a saved record gets a fresh one from its config; with configs 1,
		// 2 and 3 and a saved list holding 1, houses 2 and 3 start from config, and saved ids not
		// in config are kept.
		foreach (var kv in ccs)
		{
			HouseData data = null;
			
			if (!cds.TryGetValue(kv.Key, out data))
			{
				data = new HouseData();
				data.reloadDataByConfig(kv.Value);
				cds[data.id] = data;
			}
		}

		// The merged set is written back under the same key, so user data holds every house after
		// loading.
		cacheUserData(key, cds);
	}
	
	public void cacheUserData(string key, Dictionary<int, HouseData> cds)
	{
		List<object> values = new List<object>();
		foreach(KeyValuePair<int, HouseData> kv in cds)
		{
			values.Add(kv.Value.toDictionary());
		}
		_userData[key] = values;
	}
}
