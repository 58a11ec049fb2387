/// <summary>
/// How the area menu opens an area, compared with EventData.status: an open area is entered,
/// one still unlocking is entered and unlocked, and a locked one (Soon), like one the config marks
/// IsSoon, only tells why it cannot be entered (ComingSoonWindow).
/// </summary>
public class OpenStatus
{
	public const int IsOpen = EventStatus.Unlock;
	public const int OnlyUnlock = EventStatus.Unlocking;
	public const int Soon = EventStatus.Lock;
}
