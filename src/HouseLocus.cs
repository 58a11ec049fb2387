/// <summary>
/// A house stands still, so its locus adds nothing to Locus.
/// </summary>
public class HouseLocus : Locus
{
}
