using UnityEngine;

/// <summary>
/// The space skill of the current area (space.json per area). Nothing of it is saved.
/// </summary>
public sealed class SpaceDataHandler : DataHandler<SpaceDataHandler>
{
    public SpaceConfig spaceConfig { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "space.json";
        _tableName = "space";
        hasConfigExtraPrefix = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        spaceConfig = new SpaceConfig(_config);
    }
}
