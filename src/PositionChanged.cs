/// <summary>
/// Raised by a unit's node when it moves.
/// </summary>
public delegate void PositionChanged();
