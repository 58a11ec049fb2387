/// <summary>
/// One kind of free upgrade (AdFreeUpgradeData) as the main screen uses it.
/// </summary>
public class AdFreeUpgradeUIData
{
    public AdFreeUpgradeData upgradeData { get; private set; }

    private EducationData _mainData;

    /// <summary>
    /// The paid upgrades in a row before the free one is offered.
    /// </summary>
    public int needUpgradeCount
    {
        get { return upgradeData.needUpgradeCount; }
    }

    public void start(AdFreeUpgradeData upgradeData, EducationData mainData)
    {
        this.upgradeData = upgradeData;
        _mainData = mainData;
    }
}
