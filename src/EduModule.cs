/// <summary>
/// String keys for modules, each value being its constant's name with the first letter lower-cased,
/// so PiggyBank gives piggyBank and AdTapHouse gives adTapHouse. All the values are distinct, and
/// the class holds no state or logic. The members are const, so their values are compiled into
/// every caller, and changing one means rebuilding those callers. Turntable and Sign have the same
/// strings as CustomInAppEvents.SCENE_TURNTABLE and SCENE_SIGN, though neither class refers to the
/// other.
/// </summary>
public class EduModule
{
    public const string User = "user";
    public const string UnlockSystem = "unlockSystem";
    public const string Resource = "resource";
    public const string Plate = "plate";
    public const string Food = "food";
    public const string Guide = "guide";
    public const string Speedup = "speedup";
    public const string Offline = "offline";
    public const string Chef = "chef";
    public const string Shop = "shop";
    public const string Subscription = "subscription";
    public const string Gourmet = "gourmet";
    public const string FacebookAddition = "facebookAddition";
    public const string Event = "event";
    public const string Collect = "collect";
    public const string Newspaper = "newspaper";
    public const string Ads = "ads";
    public const string Stat = "stat";
    public const string TimeProp = "timeProp";
    public const string Turntable = "turntable";
    public const string PiggyBank = "piggyBank";
    public const string Stage = "stage";
    public const string Human = "human";
    public const string Disaster = "disaster";
    public const string AdFreeUpgrade = "adFreeUpgrade";
    public const string AdProp = "adProp";
    public const string House = "house";
    public const string AdTapHouse = "adTapHouse";
    public const string Earn = "earn";
    public const string Task = "task";
    public const string Sign = "sign";
    public const string Rank = "rank";
    public const string Trial = "trial";
    public const string Honor = "honor";
}
