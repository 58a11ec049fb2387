/// <summary>
/// The hand-added part of the generated RewardConfig (RewardConfigRoot.cs), as CostConfig has
/// FirstCost.
/// </summary>
public sealed partial class RewardConfig
{
  public global::ObjectKeyCount FirstReward {
    // Throws when the list is empty; callers must make sure at least one reward exists.
    get { return List[0]; }
  }
}
