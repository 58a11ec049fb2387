/// <summary>
/// What the area screens show of an area, refreshed by updateValue before it is handed out.
/// Nothing in the game creates one yet.
/// </summary>
public class EventUIData
{
    public void updateValue()
    {
    }
}
