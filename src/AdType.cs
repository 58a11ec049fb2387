/// <summary>
/// The disaster ad offer as the menu names it: a timed speed-up or automatic skill touches. The
/// values are DisasterAdType's.
/// </summary>
public class AdType
{
    public const int Duration = DisasterAdType.Speedup;

    public const int Touch = DisasterAdType.Skill;
}
