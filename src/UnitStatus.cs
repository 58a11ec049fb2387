/// <summary>
/// Integer codes 0 to 3 for a unit's lock state: none, locked, unlocking and unlocked.
/// </summary>
public class UnitStatus
{
	public const int None = 0;

	public const int Lock = 1;

	public const int Unlocking = 2;

	public const int Unlock = 3;
}
