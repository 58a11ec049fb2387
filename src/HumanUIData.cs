/// <summary>
/// The humans' upgrades as the main screen shows them, over the area's HumanData.
/// </summary>
public class HumanUIData
{
    public HumanData humanData { get; private set; }

    private EducationData _mainData;

    public HumanUIData(HumanData humanData, EducationData mainData)
    {
        this.humanData = humanData;
        _mainData = mainData;
    }
}
