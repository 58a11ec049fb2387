/*
 * Stores user data in the table userDefaults, with no config URL. OnInit reloads the stored data,
 * and DropDB replaces it with an empty dictionary and saves that.
 */
using UnityEngine;

internal sealed class UserDefaultsDataHandler:DataHandler<UserDefaultsDataHandler> {

    public override void DropDB(){
        _userData = new System.Collections.Generic.Dictionary<string, object>();
        SaveUserData();
    }

    protected override void OnInit()
    {
        _configRelativeURL = null;
        _tableName = "userDefaults";
        ReloadUserData();
    }

}
