using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The areas of event.bytes and the player's state in each one (table "event", one entry per
/// area key). Rank entries are built from these areas, so this module loads before "rank".
/// </summary>
public sealed class EventDataHandler : DataHandler<EventDataHandler>
{
	private EventConfigRoot _configRoot;

	public Dictionary<int, EventData> eventDatas { get; private set; }

	// Every area in the config's display order.
	public EventData[] allEventDataList { get; private set; }

	public int maxEventId { get; private set; }

	// Gems just granted by a rebirth. The gem total leaves them out until the rebirth window
	// closes; not saved.
	public double eventReGem;

	protected override void OnInit()
	{
		isProtobuf = true;
		_configRelativeURL = "event.bytes";
		_tableName = "event";
		eventDatas = new Dictionary<int, EventData>();
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_configRoot = EventConfigRoot.Parser.ParseFrom(textAsset.bytes);
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();

		eventDatas.Clear();
		foreach (EventConfig config in _configRoot.Events)
		{
			EventData data = new EventData(_configRoot.Task.objectValue(config.Task, null), _configRoot.Rebirth.objectValue(config.Rebirth, null));
			data.reloadData(_userData.dictionaryValue(config.Key, null), config);
			_userData[config.Key] = data.toCacheData();
			eventDatas[data.id] = data;
			maxEventId = Mathf.Max(maxEventId, data.id);
		}

		allEventDataList = eventDatas.getValues();
		Array.Sort(allEventDataList, (x, y) => x.config.Order.CompareTo(y.config.Order));
	}

	public override void SaveCacheData()
	{
		foreach (EventData data in allEventDataList)
		{
			data.toCacheData();
		}
		base.SaveCacheData();
	}

	/// <summary>
	/// Null when no area has this key.
	/// </summary>
	public EventData getEventData(string key)
	{
		foreach (EventData data in allEventDataList)
		{
			if (data.config.Key == key)
			{
				return data;
			}
		}
		return null;
	}

	/// <summary>
	/// True if the area was not open yet.
	/// </summary>
	public bool unlockEventById(int id)
	{
		EventData data = eventDatas[id];
		if (data.status == EventStatus.Unlock)
		{
			return false;
		}
		data.status = EventStatus.Unlock;
		return true;
	}

	/// <summary>
	/// True if the area was locked: its level is reached and it waits to be entered.
	/// </summary>
	public bool unlockingEventById(int id)
	{
		EventData data = eventDatas[id];
		if (data.status != EventStatus.Lock)
		{
			return false;
		}
		data.status = EventStatus.Unlocking;
		return true;
	}

	/// <summary>
	/// On a rebirth of eventData, the current area, its tables that rebirth clears are dropped, so
	/// the reloaded scene starts them from the config.
	/// </summary>
	public void updateEventClearData(EventData eventData, bool clear)
	{
		if (!clear)
		{
			return;
		}
		foreach (IDataHandler module in ConfigHandler<ModuleManager>.Instance.moduleDatas.Values)
		{
			module.ClearGameDataByPrefix();
		}
	}

	/// <summary>
	/// The player leaves this area now; the time away is paid when they come back.
	/// </summary>
	public void updateLastOfflineTime(EventData eventData)
	{
		eventData.updateLastOfflineTime();
		SaveCacheData();
	}

	public void cleanUIData()
	{
		foreach (EventData data in allEventDataList)
		{
			if (data.containsRebirth)
			{
				data.rebirthData.cleanUIData();
			}
		}
	}
}
