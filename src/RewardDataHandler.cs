/*
 * Loads the reward table from "reward.bytes" as protobuf and parses it into ConfigRoot. The
 * lookups then read that map by reward id, so they must run after loading.
 */
using EnumUtils;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 對應表格Reward
/// </summary>
public sealed class RewardDataHandler : ConfigHandler<RewardDataHandler>
{
	public RewardConfigRoot ConfigRoot { get; private set; }

	protected override void OnInit()
	{
		isProtobuf = true;
		_configRelativeURL = "reward.bytes";
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);

		// ConfigRoot stays null until this runs.
		ConfigRoot = RewardConfigRoot.Parser.ParseFrom(textAsset.bytes);
	}

	public ObjectKeyCount GetFirstReward(int rewardId)
	{
		// Goes through GetRewardConfig, so an unknown id fails the same way here.
		return GetRewardConfig(rewardId).FirstReward;
	}

	public List<ObjectKeyCount> GetRewardList(int rewardId)
	{
		// MapField's indexer throws KeyNotFoundException for an absent id.
		return ConfigRoot.Config[rewardId].List.toList();
	}

	public MapField<int, RewardConfig> GetRewardConfigs()
	{
		return ConfigRoot.Config;
	}

	public RewardConfig GetRewardConfig(int rewardId)
	{
		return ConfigRoot.Config[rewardId];
	}
}
