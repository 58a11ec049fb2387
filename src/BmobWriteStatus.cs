/*
 * Step states for a write flow that prepares, queries, then prepares and creates before ending,
 * step states for a coin path animation, and callbacks that return avatar data as a dictionary or
 * as a texture.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Ixladex;
using Google.Protobuf;
using Gs2.Util.LZ4;
using Assets.Script.Proto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.UI;
using FairyGUI;
using DG.Tweening;
using Stores;
using UnityEngine.Networking;
using Random = UnityEngine.Random;

public enum BmobWriteStatus
{
    None = 0,
    Prepare,
    Query,
    CreatePrepare,
    Create,
    Over
}

public enum CoinLocusStatus {
    None = 0,
    Prepare,
    Stay,
    Over
}

public delegate void GetAvatarTextureResult(Dictionary<string, object> results);
public delegate void GetUserAvatarResult(Texture texture);
