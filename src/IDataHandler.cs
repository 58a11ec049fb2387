/*
 * Adds user-data duties to config handling: load, reload, clean or save the cache, drop the
 * database, and reload or clear user data, config and game data by prefix.
 */
using UnityEngine;
using System.Net.Http;
using FairyGUI;
using ZXing;
using Boomlagoon.JSON;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using GameAnalyticsSDK;
using IAB;

public interface IDataHandler : IConfigHandler {
    void LoadUserData();
    
    void ReloadUserData();
    
    void CleanCacheData();
    
    void SaveCacheData();
    
    void DropDB();

    void ReloadUserDataByPrefix();

    void ReloadConfigByPrefix();

    void ClearGameDataByPrefix();
}
