/// <summary>
/// One player of a rank list as the rank server returns it, keyed by rank in the top and near
/// lists.
/// </summary>
public class RankPersonData
{
}
