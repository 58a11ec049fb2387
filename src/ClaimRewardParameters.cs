/// <summary>
/// How a reward is claimed: with multiple, gold is multiplied like produced gold.
/// </summary>
public struct ClaimRewardParameters
{
    public static readonly ClaimRewardParameters Default = new ClaimRewardParameters();

    public bool multiple;
}
