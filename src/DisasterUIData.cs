/// <summary>
/// Bundles a DisasterData with display fields resolved once in the constructor: its id and that
/// id's string form, the object config looked up under "disaster" plus the id, and the localized
/// title and description from that config.
/// </summary>
public class DisasterUIData {
    private EducationData mainData;

    public DisasterData data;
    private int id; 
    public string idString;
    public string name; 
    public string desc;
    public ObjectConfig objectConfig;

    public DisasterUIData (DisasterData data, EducationData mainData) {
        this.mainData = mainData;
        this.data = data;
        id = data.id;
        idString = id.ToString();
        objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("disaster" + id);
        name = Common.LocalizedStringForKey(objectConfig.Title);
        desc = Common.LocalizedStringForKey(objectConfig.Desc);
    }
}
