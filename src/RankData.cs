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
