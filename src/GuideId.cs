/// <summary>
/// Integer identifiers for guide sequences; each value equals its name's number, and the numbering
/// skips 10.
/// </summary>
public class GuideId
{
	public const int GuideId1 = 1;
	public const int GuideId2 = 2;
	public const int GuideId3 = 3;
	public const int GuideId4 = 4;
	public const int GuideId5 = 5;
	public const int GuideId6 = 6;
	public const int GuideId7 = 7;
	public const int GuideId8 = 8;
	public const int GuideId9 = 9;
	public const int GuideId11 = 11;
	public const int GuideId12 = 12;
}
