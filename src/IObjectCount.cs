/*
 * An object with a count that can test a cost and report the shortfall.
 */
using UnityEngine;
using System.Net.Http;
using FairyGUI;
using ZXing;
using Boomlagoon.JSON;
using DG.Tweening;
using GameAnalyticsSDK;
using IAB;

public interface IObjectCount : IObject {
    double count { get; }

    bool CheckEnough(double cost);

    double GetLackCount(double cost);
}
