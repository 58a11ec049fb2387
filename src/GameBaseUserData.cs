/*
 * Holds the player's server-provided profile. ReloadData copies an incoming dictionary into _data
 * and then reads the id, name, environment, country, platform binding and display name from it. An
 * empty display name is replaced by a localized generated name. The avatar path is resolved only
 * when both platform fields are non-empty. toDictionary exports a subset of these fields for
 * saving or sending.
 */
using System.Collections.Generic;
using UIFramework;

// 游戏自身的玩家基本数据（通过我们服务器可获取到）
public class GameBaseUserData : PlayerBaseData, IReloadData
{
    // 当前游戏的环境数值string
    public string env { get; private set; }
    // 渠道Id 
    public string platformId { get; private set; }
    // 渠道Id key 标识 取值：fb/wechat
    public string platformIdKey { get; private set; }
    // 渠道头像url
    public string platformAvatarPath { get; private set; }
    // 国家
    public string country { get; private set; }
    // 显示名字
    public string showName { get; private set; }
    // 是否修改过名字
    public bool modifiedShowName { get; private set; }

    // 是否已绑定渠道
    public bool LoginedBindPlatform
    {
        get
        {
            // Only null is checked here, so empty strings count as bound. The avatar lookup below
            // needs both values to be non-empty.
            if (this.platformId == null || this.platformIdKey == null)
            {
                return false;
            }
            return true;
        }
    }

    public override void ReloadData(Dictionary<string, object> data)
    {
        // Null or empty input returns early and leaves every property, the avatar path included,
        // unchanged.
        if (DictionaryConvert.isEmpty(data))
        {
            return;
        }

        // 先整个拷贝一份
        DictionaryConvert.addEntriesFromDictionary(this._data, data);

        // Values are read from _data rather than from the incoming data, so they reflect whatever
        // the copy step left in _data.
        this.userId = DictionaryConvert.stringValue(this._data, "userId", null);
        this.userName = DictionaryConvert.stringValue(this._data, "userName", null);
        // A missing env falls back to the name of ClientEnv.Product.
        this.env = DictionaryConvert.stringValue(this._data, "env", ClientEnv.Product.ToString());
        this.country = DictionaryConvert.stringValue(this._data, "country", null);
        // 渠道信息
        this.platformId = DictionaryConvert.stringValue(this._data, "platformId", null);
        this.platformIdKey = DictionaryConvert.stringValue(this._data, "platformIdKey", null);

        this.showName = DictionaryConvert.stringValue(this._data, "showName", null);
        this.modifiedShowName = DictionaryConvert.boolValue(this._data, "modifiedShowName", false);

        // 这里如果空 则随机生成一个（理论上不会出现这种情况 但为了减少修改成本 先吧）
        if (this.showName == string.Empty || this.showName == null)
        {
            // The name is formatted from the localized "Death{0}" string with a random index plus
            // 9999. modifiedShowName is left as read.
            this.showName = string.Format(Common.LocalizedStringForKey("Death{0}", true), (IntConvert.toCCRandomIndex(999) + 9999));
        }
        // The path is cleared on every reload so that a path from an earlier binding does not
        // survive once the platform fields are gone.
        this.platformAvatarPath = null;
        // 获取 platformId的本地路径
        if (!string.IsNullOrEmpty(this.platformIdKey) && !string.IsNullOrEmpty(this.platformId))
        {
            this.platformAvatarPath = Global.Instance.GetPlatformAvatarPath(this.platformIdKey, this.platformId);
        }
    }

    public Dictionary<string, object> toDictionary()
    {
        // modifiedShowName and platformAvatarPath are not included in this dictionary.
        Dictionary<string, object> dict = new Dictionary<string, object>()
        {
            {"userId",this.userId},
            {"userName",this.userName },
            {"env",this.env },
            {"country",this.country },
            {"platformId",this.platformId },
            {"platformIdKey",this.platformIdKey },
            {"showName",this.showName },
        };
        return dict;
    }
}
