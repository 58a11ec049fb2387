/*
 * Loads the player's base profile through DataHandler and gives a new player a random id. It keeps
 * GameBaseUserData as the copy that every save writes from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's profile (table "userBase"). A first launch creates the player's id and saves it,
/// so only that launch is FirstOpen.
/// </summary>
public sealed class UserBaseDataHandler : DataHandler<UserBaseDataHandler>
{
    public GameBaseUserData GameBaseUserData { get; private set; }

    public bool FirstOpen { get; private set; }

    public event OnFacebookLoginFail FacebookLoginFailEvent;
    public event OnFacebookLoginEnd FacebookLoginEndEvent;

    protected override void OnInit()
    {
        _tableName = "userBase";
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // A missing userId marks a first launch. The new id is a GUID written as 32 hex digits
        // without hyphens.
        FirstOpen = _userData.stringValue("userId") == null;
        if (FirstOpen)
        {
            _userData["userId"] = Guid.NewGuid().ToString("N");
        }
        GameBaseUserData = new GameBaseUserData();
        GameBaseUserData.ReloadData(_userData);
        // Saved only after GameBaseUserData exists, since SaveCacheData reads its Data.
        if (FirstOpen)
        {
            SaveCacheData();
        }
    }

    public override void SaveCacheData()
    {
        // Any change made straight to _userData is replaced here by GameBaseUserData.Data.
        _userData = GameBaseUserData.Data;
        base.SaveCacheData();
    }

    public void UpdateShowName(string name)
    {
        GameBaseUserData.ReloadData(new Dictionary<string, object> { { "showName", name }, { "modifiedShowName", true } });
        SaveCacheData();
    }
}
