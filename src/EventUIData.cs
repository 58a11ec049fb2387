/// <summary>
/// What the area screens show of an area, refreshed by updateValue before it is handed out.
/// EducationData keeps them by area id, but the game adds none and nothing asks for one.
/// </summary>
public class EventUIData
{
    public void updateValue()
    {
    }
}
