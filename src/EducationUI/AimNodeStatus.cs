namespace EducationUI
{
	/// <summary>
	/// The phases of the target marker, in the order it runs them.
	/// </summary>
	public enum AimNodeStatus
	{
		None = 0,
		ShowIn,
		Standby,
		ShowOut
	}
}
