/// <summary>
/// String keys for the main scene and five numbered event scenes, each value being its name in
/// lower case.
/// </summary>
public class EduScene
{
    public const string Main = "main";
    public const string Event1 = "event1";
    public const string Event2 = "event2";
    public const string Event3 = "event3";
    public const string Event4 = "event4";
    public const string Event5 = "event5";
}
