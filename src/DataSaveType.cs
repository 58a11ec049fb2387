/*
 * Save targets: DB is 1, PlayerPref 2; no member is 0.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;
using Boomlagoon.JSON;

public enum DataSaveType {
    DB = 1,
    PlayerPref = 2
}
