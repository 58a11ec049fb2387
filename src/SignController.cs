/*
 * Sign callbacks for one sign entry, stats, group update and start.
 */
using FairyGUI;
using DG.Tweening;
using UnityEngine;

public delegate void OnSignAction(SignData signData);
public delegate void OnSignStat();
public delegate void OnSignGroupUpdate();

public delegate void OnSignGroupStart();
