/// <summary>
/// Guide enums: touch blocking on the guide layer, step phases, NPC show-in, text and show-out
/// phases, and offline animation.
/// </summary>
public enum GuideNodeLayerTouchStatus {
    Normal = 0,
    Block
}

public enum GuideStepStatus {
    None = 0,
    Start,
    Prepare,
    Process,
    Complete
}

public enum NPCGuideStepStatus {
    None = 0,
    ShowInPrepare,
    ShowIn,
    ShowTextPrepare,
    ShowText,
    ShowTextEnd,
    ShowOutPrepare,
    ShowOut,
    End
}

public enum OfflineAniStatus {
    None = 0,
    Start,
    End
}
