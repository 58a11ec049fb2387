/// <summary>
/// The boost a disaster shows on its buff icon; the value is the page of DisasterUINode.buffStatus.
/// </summary>
public enum BuffType {
    None = 0,
    Speed,
    Auto
}
