/// <summary>
/// The root of the config classes DataUtils creates by name.
/// </summary>
public class NSObject
{
}
