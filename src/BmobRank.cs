using cn.bmob.io;

/// <summary>
/// A player's row in a rank table of the Bmob server (tables "IOSRank{Day|Week}Pro{area}{index}"):
/// count is the score, and userId with rankKey is unique in a table.
/// </summary>
public class BmobRank : BmobTable
{
    public string userId;
    public string name;
    public double count;
    public string rankKey;
}
