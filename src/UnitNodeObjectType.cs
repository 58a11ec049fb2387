/// <summary>
/// How a unit is drawn: movie clips in its node, or a Spine skeleton in its saGraph.
/// </summary>
public enum UnitNodeObjectType {
    Node = 0,
    Sa
}
