using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

/// <summary>
/// None is zero, so an ad prop status field that is never set reads None.
/// </summary>
public enum AdPropUIStatus {
    None = 0,
    Check,
    Prepare,
    StayPrepare,
    Stay,
    Over
}

/// <summary>
/// Values are implicit: NotAd is 0, Ad is 1, Gem is 2, Time is 3.
/// </summary>
public enum AdPropUseType {
    NotAd,
    Ad,
    Gem,
    Time
}

public delegate void OnDisappearAdProp(AdPropConfig adConfig);
public delegate void OnDisappearAdPropUIData(AdPropConfig adConfig);
public delegate void OnPrepareAppearAdProp(AdPropConfig adConfig);
public delegate void OnPrepareAppearAdPropUIData(AdPropConfig adConfig);

/// <summary>
/// What one use of an output or speed-up prop gives: seconds added and the multiple while it runs.
/// </summary>
public class AdPropUseConfig
{
    public float duration { get; private set; }
    public float extra { get; private set; }

    public AdPropUseConfig(Dictionary<string, object> parameters)
    {
        duration = DictionaryConvert.floatValue(parameters, "duration");
        extra = DictionaryConvert.floatValue(parameters, "extra");
    }
}

public class AdPropGemConfig
{
    // 钻石价格
    public double cost { get; private set; }

    public AdPropGemConfig(Dictionary<string, object> parameters)
    {
        cost = DictionaryConvert.doubleValue(parameters, "cost");
    }
}

/// <summary>
/// 广告道具配置. id 1 output, 2 speed-up, 3 human explosion, 4 space skill
/// (EduObjectHandler.EventResourceMultipleType). Output and speed-up use ad (watched an ad) or
/// notAd (granted by time); human explosion and the space skill add getAddDuration per use and
/// store at most maxCount uses.
/// </summary>
public class AdPropConfig
{
    public int id { get; private set; }
    public AdPropUseConfig ad { get; private set; }
    public AdPropUseConfig notAd { get; private set; }
    public AdPropGemConfig gem { get; private set; }

    // 每次使用增加的时间(秒)
    public float addDuration { get; private set; }

    // 在赚钱商店购买的额外时间(秒)
    public float addTime { get; set; }

    private int _maxCount;

    // 人口爆发: 每积累1分钟提升一档倍率
    private List<float> _durationExtra;

    public AdPropConfig(Dictionary<string, object> parameters)
    {
        id = DictionaryConvert.intValue(parameters, "id");
        ad = new AdPropUseConfig(DictionaryConvert.dictionaryValue(parameters, "ad"));
        notAd = new AdPropUseConfig(DictionaryConvert.dictionaryValue(parameters, "notAd"));
        gem = new AdPropGemConfig(DictionaryConvert.dictionaryValue(parameters, "gem"));
        addDuration = DictionaryConvert.floatValue(parameters, "addDuration");
        _maxCount = DictionaryConvert.intValue(parameters, "maxCount");
        _durationExtra = new List<float>();
        List<object> list = DictionaryConvert.listValue(parameters, "durationExtra");
        if (list != null)
        {
            foreach (object obj in list)
            {
                _durationExtra.Add(ObjectConvert.toFloat(obj));
            }
        }
    }

    public float getAddDuration()
    {
        return addDuration + addTime;
    }

    /// <summary>
    /// The most time that can be stored: maxCount uses, so it grows with the bought time.
    /// </summary>
    public float getMaxDuration()
    {
        return getAddDuration() * _maxCount;
    }

    /// <summary>
    /// The multiple for the stored time: one step of durationExtra per full minute, the last step
    /// from then on. With [1.1, 1.2, 1.3], 90 seconds gives 1.2.
    /// </summary>
    public float getDurationExtra(float remainTime)
    {
        return _durationExtra[durationExtraIndex(remainTime)];
    }

    public bool isMaxDurationExtra(float remainTime)
    {
        return durationExtraIndex(remainTime) >= _durationExtra.Count - 1;
    }

    private int durationExtraIndex(float remainTime)
    {
        return Mathf.Min((int)(remainTime / 60), _durationExtra.Count - 1);
    }
}
