/// <summary>
/// How the area menu opens an area, compared with EventData.status: an open area is entered,
/// one still unlocking is entered and unlocked. Coming soon is the config's IsSoon, so no saved
/// status is Soon.
/// </summary>
public class OpenStatus
{
	public const int IsOpen = EventStatus.Unlock;
	public const int OnlyUnlock = EventStatus.Unlocking;
	public const int Soon = 4;
}
