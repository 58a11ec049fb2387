/// <summary>
/// Integer status codes for an event lock, where Locked shares Lock's value.
/// </summary>
public class EventStatus
{
	public const int None = 0;
	public const int Lock = 1;
	public const int Locked = Lock;
	public const int Unlock = 2;
	public const int Unlocking = 3;
}
