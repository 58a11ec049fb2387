/// <summary>
/// Notification names grouped by area, as the inline comments mark. Each value spells exactly its
/// constant's name, so a logged name maps straight back to its constant. That includes
/// FoodGetCirleOutputNotification, whose value keeps the same spelling. The class has no state and
/// no methods. Because the members are const, a changed value reaches its users only when they are
/// recompiled. Posting and observing must therefore agree on the string, not just on the constant's
/// name.
/// </summary>
public class EducationNotification
{
    //quickbuy
    public const string QuickBuyNotification = "QuickBuyNotification";
    //speedup
    public const string SpeedBtnNotification = "SpeedBtnNotification";
    //food
    public const string ShopBtnNotification = "ShopBtnNotification";
    public const string FoodCompoundSuccessNotification = "FoodCompoundSuccessNotification";
    public const string FoodStartDragNotification = "FoodStartDragNotification";
    public const string FoodStopDragNotification = "FoodStopDragNotification";
    public const string FoodStartCircleNotification = "FoodStartCircleNotification";
    public const string FoodStartStayNotification = "FoodStartStayNotification";
    public const string FoodGetCirleOutputNotification = "FoodGetCirleOutputNotification";
    public const string FoodActivatePrepareOverNotification = "FoodActivatePrepareOverNotification";
    public const string FoodActivateStayNotification = "FoodActivateStayNotification";
    //shop
    public const string PropWindowTapGemNotification = "PropWindowTapGemNotification";
    public const string ShopWindowTapChefGemNotification = "ShopWindowTapChefGemNotification";
    public const string ShopWindowBuyFoodSuccessNotification = "ShopWindowBuyFoodSuccessNotification";
    public const string ShopWindowBuyChefSuccessNotification = "ShopWindowBuyChefSuccessNotification";
    public const string ShopWindowBuyChefFailNotification = "ShopWindowBuyChefFailNotification";
    //event
    public const string GoEventSceneNotification = "GoEventSceneNotification";
    public const string GoEventWindowNotification = "GoEventWindowNotification";
    //disaster house
    public const string TouchHouseNotification = "TouchHouseNotification";
    public const string TouchDisasterNotification = "TouchDisasterNotification";
    public const string TouchLevelBtnNotification = "TouchLevelBtnNotification";
}
