using UnityEngine;

public enum HumanAppearRuleStatus {
    None = 0,
    Prepare,
    PrepareStay,
    Stay
}

/// <summary>
/// Says whether locus data holds a position or a radian. None means neither.
/// </summary>
public enum HumanLocusDataType {
    None = 0,
    Postion,
    Radian
}

public enum HumanLocusStatus {
    None = 0,
    Prepare,
    Move,
    MoveOver,
    Stay,
    PrepareOver,
    Over
}

public delegate void OnUpgradeHumanSpeed();
public delegate void OnUpgradeHumanAppearLevel();
