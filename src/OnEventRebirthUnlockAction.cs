/*
 * Parameterless callbacks for a rebirth unlock done and in progress.
 */
using System.Net.Http;
using Assets.Script.Proto;
using Google.Protobuf;
using UnityEngine;

public delegate void OnEventRebirthUnlockAction();
public delegate void OnEventRebirthUnlockingAction();
