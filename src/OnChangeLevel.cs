/// <summary>
/// Change callbacks for level, resource id, stage, user data and exp, plus enums for who holds
/// global control, the scene type (starting at 1, not 0) and how date-time text is formatted.
/// </summary>
public delegate void OnChangeLevel(int level);
public delegate void OnChangeResource(int id);
public delegate void OnChangeStage();
public delegate void OnChangeUserData();
public delegate void OnExpChange(double exp);

public enum GlobalControlType {
    User = 0,
    Animation,
    Guide,
    Loading,
    Battle
}

public enum GlobalSceneType {
    SceneTypeEdu = 1,
    SceneTypeBattle,
    SceneTypeGameOver
}

public delegate void OnUpdateTimeStart();
public delegate void OnUpdateTimeUpdate();
public delegate void OnUpdateTimeUpdateTrue();
public enum DateTimeFormatMaxUnit
{
    Auto = 0,
    Week,
    Day,
    Hour,
    Minute
}

public enum DateTimeFormatType
{
    Normal = 0,
    Space,
    Colon,
    Clock
}
