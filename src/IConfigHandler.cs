/*
 * Contract for a config loader: flags for async and loaded state, plus loading, language change
 * and delegate removal.
 */
using UnityEngine;
using System.Net.Http;
using FairyGUI;
using ZXing;
using Boomlagoon.JSON;
using DG.Tweening;
using GameAnalyticsSDK;
using IAB;
using UnityEngine.UI;

public interface IConfigHandler {
    bool loadAsync { get; set; }

    bool configLoaded { get; set; }

    void LoadConfig();

    void ChangeLanguage();

    void RemoveDelegate();
}
