using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using ExitGames.Client.Photon;

public enum RankControllerType {
    None = 0,
    Week,
    Day
}

public delegate void OnRankUpdate();
public delegate void OnMyFriendsUpdate();
/// <summary>
/// Ranks arrive as string-keyed dictionaries, so enumeration order is not guaranteed.
/// </summary>
public delegate void OnRankTopChange(Dictionary<string, RankPersonData> topRankList);
public delegate void OnRankNearChange(Dictionary<string, RankPersonData> nearRankList, int selfRank);

/// <summary>
/// The player's rank entry of one area (id = the area id): the humans killed there, kept in the
/// row written to the rank server. writeRankDirty asks for the row to be written again.
/// </summary>
public class RankData : UnitSimpleData<EventConfig>
{
    public int id { get; private set; }
    public BmobRank bmobRank { get; private set; }
    public bool writeRankDirty;

    /// <summary>
    /// The day or week of the year the count belongs to.
    /// </summary>
    public int period { get; private set; }

    /// <summary>
    /// The rows of the area's table as the rank server last returned them, best first.
    /// </summary>
    public List<BmobRank> rankList { get; private set; }
    public event OnRankUpdate rankUpdateEvent;

    public override void initialize()
    {
        base.initialize();
        bmobRank = new BmobRank();
        rankList = new List<BmobRank>();
    }

    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        bmobRank.count = parameters.doubleValue("count");
        period = parameters.intValue("period");
    }

    protected override void updateValue()
    {
        base.updateValue();
        id = config.Id;
    }

    public void updateRankList(List<BmobRank> list)
    {
        rankList = list;
        if (rankUpdateEvent != null)
            rankUpdateEvent();
    }

    /// <summary>
    /// A new day or week counts from zero.
    /// </summary>
    public void checkPeriod(int current)
    {
        if (period != current)
        {
            period = current;
            bmobRank.count = 0;
        }
    }

    public void setHumanCount(int count)
    {
        bmobRank.count += count;
        writeRankDirty = true;
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["id"] = id;
        cacheData["count"] = bmobRank.count;
        cacheData["period"] = period;
        return base.toCacheData();
    }
}
