/// <summary>
/// The scenes in build settings order, so a value is its build index. BlackScene holds the main
/// game.
/// </summary>
public enum SceneName
{
    Start = 0,
    Loading = 1,
    BlackScene = 2,
}
