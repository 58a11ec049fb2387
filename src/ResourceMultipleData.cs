using System;

/// <summary>
/// A boost timer: its multiple holds until expireTime (NTP seconds). onExpireChange fires when
/// time is set or added, onExpireOver once when it runs out; the owners save it themselves.
/// </summary>
public class ResourceMultipleData
{
    private float _multiple = 1f;

    // The ModuleManager key of the owner: "adProp", "adTapHouse", "disaster", "event".
    public string module;
    public int type;
    // The most remaining time the timer can hold; 0 for no cap.
    public double remainUpperLimitTime;

    public event OnExpireChange onExpireChange;
    public event OnExpireOver onExpireOver;
    public event OnExpireHandle onExpireHandle;

    public double expireTime { get; private set; }
    public bool isExpired { get; private set; } = true;
    // Whether the expiry changed in this tick.
    public bool expireChanged { get; private set; }

    /// <summary>
    /// An expired timer multiplies by 1.
    /// </summary>
    public float multiple
    {
        get { return isExpired ? 1f : _multiple; }
        set { _multiple = value; }
    }

    public double remainTime
    {
        get { return Math.Max(expireTime - now, 0); }
    }

    public double percent
    {
        get { return remainUpperLimitTime <= 0 ? 0 : Math.Min(remainTime / remainUpperLimitTime, 1); }
    }

    private static double now
    {
        get { return NTPManger.Instance.doubleTime; }
    }

    public void setExpireTime(double time)
    {
        expireTime = time;
        isExpired = remainTime <= 0;
        expireChanged = true;
        if (onExpireChange != null)
            onExpireChange(this);
    }

    public void setRemainTime(double time)
    {
        setExpireTime(now + time);
    }

    /// <summary>
    /// Extends the time left, from now when it has run out, up to the cap.
    /// </summary>
    public void addRemainTime(double time)
    {
        double remain = remainTime + time;
        if (remainUpperLimitTime > 0)
        {
            remain = Math.Min(remain, remainUpperLimitTime);
        }
        setRemainTime(remain);
    }

    public void update(float dt)
    {
        expireChanged = false;
        checkExpired();
    }

    /// <summary>
    /// After the owners have subscribed: they set up their state from the restored timer.
    /// </summary>
    public void preloadOver()
    {
        updateRemainTimeEvent();
    }

    public void updateRemainTimeEvent()
    {
        if (onExpireHandle != null)
            onExpireHandle(this, true);
    }

    /// <summary>
    /// Time passed while the game was away, so the timer may have run out meanwhile.
    /// </summary>
    public void refreshExpireTime(bool focus)
    {
        checkExpired();
    }

    private void checkExpired()
    {
        if (isExpired || remainTime > 0)
        {
            return;
        }
        isExpired = true;
        expireChanged = true;
        if (onExpireOver != null)
            onExpireOver(this);
    }
}
