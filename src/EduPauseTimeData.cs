/// <summary>
/// A boost timer that stands still while an ad plays (EducationData.pauseMultipTime): the time
/// left is kept on pause and what the ad took is given back on restore.
/// </summary>
public class EduPauseTimeData
{
    public EduPauseTimeType type;

    /// <summary>
    /// The disaster of a DisasterAutoSkill timer.
    /// </summary>
    public DisasterData disasterData;

    private double _remainTime;

    private ResourceMultipleData multipleData
    {
        get
        {
            EducationData mainData = EducationUI.EducationNode.Instance.mainData;
            switch (type)
            {
                case EduPauseTimeType.HumanExplosion:
                    return mainData.multipleHumanExplosionData;
                case EduPauseTimeType.SpaceSkill:
                    return mainData.multipleSpaceSkillData;
                case EduPauseTimeType.AutoTapHouse:
                    return mainData.tapHouseData.multipleData;
                default:
                    return disasterData.ad.skillMultipleData;
            }
        }
    }

    public void pauseTimeEvent()
    {
        _remainTime = multipleData.remainTime;
    }

    public void restoreTimeEvent()
    {
        if (_remainTime > multipleData.remainTime)
        {
            multipleData.setRemainTime(_remainTime);
        }
        _remainTime = 0;
    }
}
