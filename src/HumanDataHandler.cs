/*
 * Loads the "human" section of human.json into a HumanConfig. On user data load it rebuilds a
 * single HumanData from the saved "human" entry and that config, then stores its cache form back
 * under "human".
 */
using System.Collections.Generic;
using GameLib.Assets;
using UnityEngine;

public sealed class HumanDataHandler : DataHandler<HumanDataHandler>
{
	public HumanData humanData;
	public HumanConfig humanConfig;
	
	protected override void OnInit()
	{
		_configRelativeURL = "human.json";
		_tableName = "human";
		hasTableExtraPrefix = true;
		hasConfigExtraPrefix = true;
		needClearDataByRebirth = true;
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		humanConfig = new HumanConfig(_config.dictionaryValue("human", null));
	}

	protected override void OnLoadUserData()
	{
		base.OnLoadUserData();
		
		humanData = new HumanData();
		humanData.reloadData(_userData.dictionaryValue("human", null), humanConfig);
		_userData["human"] = humanData.toCacheData();
	}
	
    public override void SaveCacheData()
	{
		humanData.toCacheData();

		base.SaveCacheData();
	}
}
