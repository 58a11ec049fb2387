/*
 * Keeps per-event rank records in two sets, one for the week and one for the day, each keyed by
 * event id. Both sets are built from the events EventDataHandler holds, so that handler must be
 * loaded first. Saved records are rebuilt, and every event without one gets a fresh record from
 * its config. The PassZeroTimeNotification calls updatePeriod, which hands each record the current
 * day or week to check against.
 */
using System.Collections.Generic;
using GameLib.Assets;
using UnityEngine;

public sealed class RankDataHandler : DataHandler<RankDataHandler>
{	
	public Dictionary<int, RankData> weekRankDatas { get; private set; } 
	public RankData[] weekRankDataArray { get; private set; }
	public Dictionary<int, RankData> dayRankDatas { get; private set; } 
	public RankData[] dayRankDataArray { get; private set; }
	
	//目前彈窗的runk數
	public int popupRankCount;
	
	protected override void OnInit()
	{
        _tableName = "rank";
		weekRankDatas = new Dictionary<int, RankData>();
		dayRankDatas = new Dictionary<int, RankData>();
		GameLib.NotificationCenter.NotificationCenter.Default.Register("PassZeroTimeNotification", this, msg => updatePeriod());
	}

	/// <summary>
	/// The day's and the week's counts start again when the day or the week of the year changes.
	/// </summary>
	public void updatePeriod()
	{
		int day = NTPManger.Instance.ServerNowTime.DayOfYear;
		foreach (RankData data in dayRankDataArray)
		{
			data.checkPeriod(day);
		}
		foreach (RankData data in weekRankDataArray)
		{
			// The week index is (DayOfYear - 1) / 7 with integer division: days 1 to 7 give 0, day
			// 8 gives 1, and day 365 gives 52.
			data.checkPeriod((day - 1) / 7);
		}
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();
		
		// Records are built only when the set is empty, so a repeat load keeps the records already
		// in memory.
		if(weekRankDatas.Count == 0)
		{
			loadUserData("week", weekRankDatas, DataHandler<EventDataHandler>.Instance.eventDatas);
			weekRankDataArray = weekRankDatas.getValues();	
		}


		if(dayRankDatas.Count == 0)
		{
			loadUserData("day", dayRankDatas, DataHandler<EventDataHandler>.Instance.eventDatas);
			dayRankDataArray = dayRankDatas.getValues();	
		}

		popupRankCount = _userData.intValue("popupRankCount", 0);
		updatePeriod();
	}
	
	public override void SaveCacheData()
	{
		foreach(KeyValuePair<int, RankData> kv in weekRankDatas)
		{
			kv.Value.toCacheData();
		}		
		
		foreach(KeyValuePair<int, RankData> kv in dayRankDatas)
		{
			kv.Value.toCacheData();
		}		
		
		_userData["popupRankCount"] = popupRankCount;

		base.SaveCacheData();
	}

	private void loadUserData(string key, Dictionary<int, RankData> cds, Dictionary<int, EventData> ccs)
	{
		List<object> list = _userData.listValue(key);
		if(list != null)
		{
			foreach(object obj in list)
			{
				RankData data = new RankData();
				
				// The saved entry's id selects the event whose config the record is built with.
				data.reloadByData(obj.toDictionary(), ccs[obj.toDictionary().intValue("id", 0)].config);

				cds[data.id] = data;
			}
		}
		
		foreach(var kv in ccs)
		{
			RankData data = null;
			
			if(cds.TryGetValue(kv.Key, out data) == false)
			{
				data = new RankData();
				data.reloadByConfig(kv.Value.config);
				cds[data.id] = data;
			}
		}

		cacheUserData(key, cds);
	}
	
	public void cacheUserData(string key, Dictionary<int, RankData> cds)
	{
		List<object> values = new List<object>();
		foreach(KeyValuePair<int, RankData> kv in cds)
		{
			values.Add(kv.Value.toCacheData());
		}
		_userData[key] = values;
	}
}
