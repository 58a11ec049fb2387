/*
 * Contract for anything that exposes an ObjectConfig, plus ObjectKey, the string keys for gold,
 * exp, gem, food, chef and time-prop objects.
 */
using UnityEngine;
using System.Net.Http;
using FairyGUI;
using ZXing;
using Boomlagoon.JSON;
using DG.Tweening;
using GameAnalyticsSDK;
using IAB;

public interface IObject {
    ObjectConfig GetObjectData { get; }
}

public static class ObjectKey {
    public const string gold = "resourceGold";
    public const string exp = "resourceExp";
    public const string gem = "resourceGem";
    public const string food = "food";
    public const string chef = "chef";
    public const string timeProp = "timeProp";
}
