/// <summary>
/// The free upgrade offer of one owner (id 0 the humans, otherwise a disaster id). Each paid
/// upgrade counts under its kind (the AdFreeUpgradeDataHandler sub-type id); another kind starts
/// the count over. Once the count of a kind reaches its needUpgradeCount, the next tap on that row
/// offers that many levels for an ad instead (isEffectStatus), until the offer is shown
/// (setOverStatus).
/// </summary>
public class AdFreeUpgradeOtherUIData
{
    public AdFreeUpgradeOtherData otherData { get; private set; }

    private EducationData _mainData;

    private int _type;

    private int _count;

    public void start(AdFreeUpgradeOtherData otherData, EducationData mainData)
    {
        this.otherData = otherData;
        _mainData = mainData;
    }

    public void setLevelUpCount(int type)
    {
        if (_type != type)
        {
            _type = type;
            _count = 0;
        }
        _count++;
    }

    public bool isEffectStatus(int type)
    {
        AdFreeUpgradeUIData uiData = _mainData.getFreeUpgradeUIData(type);
        return uiData != null && _type == type && _count >= uiData.needUpgradeCount;
    }

    /// <summary>
    /// The levels the offer gives: the paid upgrades in a row.
    /// </summary>
    public int getLevelUpLevel()
    {
        return _count;
    }

    public void setOverStatus()
    {
        _count = 0;
    }
}
