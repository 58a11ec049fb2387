/// <summary>
/// The gold an area made while the player was away (gold, of originGold made): ok pays it into
/// that area's gold (goldKey), once.
/// </summary>
public class OfflineRewardWindow : SimpleAlertWindow
{
    public OfflineRewardWindow(double originGold, double gold, int goldKey)
        : base(string.Empty, ObjectConvert.toMPString(gold), SimpleAlertWindowType.OkBtn,
            () => EducationUI.EducationNode.Instance.mainData.addGold(gold, goldKey), null, Common.LocalizedStringForKey("OkTitle"))
    {
    }
}
