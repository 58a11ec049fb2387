/*
 * Provides string constants for in-app event reporting. Blank lines separate the groups: event
 * names, then parameter keys, then values for button, ad, social, scene and tutorial-step
 * parameters. The class has no methods and no state, so callers only read these strings when they
 * log an event. Every member is const, so C# copies each value into the calling code at compile
 * time. Changing a value therefore has no effect in callers until they are rebuilt.
 */
using UnityEngine;

public class CustomInAppEvents
{
	/// <summary>
	/// Event names run through GemCost. Most values carry the af_ prefix, but SCREEN_VIEW's value
	/// does not, so copy each string exactly as written rather than deriving it from the name.
	/// </summary>
	public const string CLICK_BUTTON = "af_click_button";
    public const string ALIVE_TIME = "af_alive_time";
    public const string EVENT_LEVEL_ACHIEVED = "af_event_level_achieved";
    public const string SCREEN_VIEW = "screen_view";
    public const string AD_VIEW = "af_ad_view";
    public const string AD_SHOW = "af_ad_show";
    public const string POPUP = "af_popup";
    public const string SUBSCRIBE = "af_subscribe";
    public const string BINDING = "af_binding";
    public const string SpeedUp_Upgrade = "af_speedup_upgrade";
    public const string Output_Upgrade = "af_output_upgrade";
    public const string ExtraCount_Upgrade = "af_extracount_upgrade";
    public const string TRACKSCENE = "af_track_scene";
    public const string DisasterSkillUpgrade = "af_disaster_skill_upgrade";
    /// <summary>
    /// Every value in the upgrade names is lower case except this one, which keeps a capital U in
    /// speedUp. String comparison in C# is case-sensitive by default, so
    /// af_disaster_speedup_upgrade would count as a different name.
    /// </summary>
    public const string DisasterSpeedUpUpgrade = "af_disaster_speedUp_upgrade";
    public const string DisasterCountUpgrade = "af_disaster_count_upgrade";
    public const string DisasterOutputUpgrade = "af_disaster_output_upgrade";
    public const string DisasterSkillLvUpUpgrade = "af_disaster_skilllvup_upgrade";
    public const string GemCost = "af_gem_cost";


    /// <summary>
    /// Parameter keys. As with SCREEN_VIEW, SCREEN_NAME's value has no af_ prefix.
    /// </summary>
    public const string BUTTON_NAME = "af_button_name";
	public const string TIME = "af_time";
    public const string EVENT_ID = "af_event_id";
    public const string SCREEN_NAME = "screen_name";
    /// <summary>
    /// The value is af_adrev_ad_type, not af_ad_type, so the constant's name does not predict its
    /// string.
    /// </summary>
    public const string AD_TYPE = "af_adrev_ad_type";
    public const string AD_SCENE = "af_ad_scene";
    public const string VIEW = "af_view";
    public const string IS_FREE_TRIAL = "af_is_free_trial";
    public const string SOCIAL_TYPE = "af_social_type";
    public const string SCENE = "af_scene";
    public const string Disaster_ID = "af_disaster_id";

    /// <summary>
    /// Button values. Most end in _click, and the Ad_ ones also start with ad_, but start_trial and
    /// quick_buy have no suffix.
    /// </summary>
    public const string START_TRIAL_BUTTON = "start_trial";
    public const string QUICK_BUY_BUTTON = "quick_buy";
    public const string MENU_CLICK_BUTTON = "menu_click"; 
    public const string STARTERCHEFPACK_CLICK_BUTTON = "starterchefpack_click";
    public const string ADVANCEDCHEFPACK_CLICK_BUTTON = "advancedchefpack_click";
    public const string HOUSE_CLICK_BUTTON = "house_click";
    public const string Ad_OFFLINE_CLICK_BUTTON = "ad_offline_click";
    public const string Ad_GOURMET_PLATE_CLICK_BUTTON = "ad_gourmet_plate_click";
    public const string Ad_GOURMET_MULTIPLE_CLICK_BUTTON = "ad_gourmet_multiple_click";
    public const string Ad_SHOP_FREE_CLICK_BUTTON = "ad_shop_free_click";
    public const string Ad_SHOP_UPGRADE_CLICK_BUTTON = "ad_shop_upgrade_click";
    public const string Ad_SPEED_MULTIPLE_CLICK_BUTTON = "ad_speed_multiple_click";
    public const string Ad_TURNTABLE_CLICK_BUTTON = "ad_turntable_click";
    public const string Ad_LEVELUP_CLICK_BUTTON = "ad_levelup_click";
    public const string REBIRTH_CLICK_BUTTON = "rebirth_click";
    public const string Ad_HUMANEXPLOSION_CLICK_BUTTON = "ad_humanexplosion_click";
    public const string Ad_SPACESKILL_CLICK_BUTTON = "ad_spaceskill_click";
    public const string Ad_FREEUPGRADE_CLICK_BUTTON = "ad_freeupgrade_click";
    public const string Ad_EVENTALIBABA_CLICK_BUTTON = "ad_eventalibaba_click";
    public const string Ad_UNLOCK_HOUSE_CLICK_BUTTON = "ad_unlock_house_click";
    public const string Ad_TAP_HOUSE_CLICK_BUTTON = "ad_tap_house_click";
    public const string Ad_DISASTER_SPEEDUP_CLICK_BUTTON = "ad_disaster_speedup_click";
    public const string Ad_DISASTER_SKILL_CLICK_BUTTON = "ad_disaster_skill_click";
    public const string Ad_SIGN_CLICK_BUTTON = "ad_sign_click";
    public const string Ad_REBIRTH_CLICK_BUTTON = "ad_rebirth_click";
    /// <summary>
    /// Unlike the values around it, this one ends in _click_button rather than _click.
    /// </summary>
    public const string Ad_MODIFIEDNAME_CLICK_BUTTON = "ad_modifiedname_click_button";
    public const string Ad_TASK_EXTRA_CLICK_BUTTON = "ad_task_extra_click";
    public const string Ad_ACHIEVEMENT_CLICK_BUTTON = "ad_achievement_click";

    /// <summary>
    /// Single values for ad type, currency and social network. AD_USD is the ISO 4217 code for the
    /// US dollar.
    /// </summary>
    public const string AD_REWARDED_VIDEO = "rewarded_video";
    public const string AD_USD = "USD";
    public const string SOCIAL_FACEBOOK = "facebook";

    /// <summary>
    /// Scene values. Several reuse the stem of a button value without its prefix and suffix:
    /// ad_turntable_click pairs with turntable. SCENE_TURNTABLE and SCENE_SIGN hold the same
    /// strings as EduModule.Turntable and EduModule.Sign.
    /// </summary>
    public const string SCENE_OFFLINE_EARNINGS = "offline_earnings";
    public const string SCENE_INTERNET_STAR_PLATE = "internet_star_plate";
    public const string SCENE_INTERNET_STAR_2X = "internet_star_2x";
    public const string SCENE_BUY_DISH = "buy_dish";
    public const string SCENE_UPGRADE_DISH_AFTER_BUY = "upgrade_dish_after_buy";
    public const string SCENE_SPEED_UP_WAITRESS = "speed_up_waitress";
    public const string SCENE_TURNTABLE = "turntable";
    public const string SCENE_LEVELUP = "levelup";
    public const string SCENE_HUMANEXPLOSION = "humanexplosion";
    public const string SCENE_SPACESKILL = "spaceskill";
    public const string SCENE_FREEUPGRADE = "freeupgrade";
    public const string SCENE_EVENTALIBABA = "eventalibaba";
    public const string SCENE_UNLOCKHOUSE = "unlockhouse";
    public const string SCENE_TAPHOUSE = "taphouse";
    public const string SCENE_DISASTERSPEEDUP = "disasterspeedup";
    public const string SCENE_DISASTERSKILL = "disasterskill";
    public const string SCENE_SIGN = "sign";
    public const string SCENE_REBIRTH = "rebirth";
    public const string SCENE_MODIFIEDUSERNAME = "modifiedusername";
    public const string SCENE_TASKEXTRA = "taskextra";
    public const string SCENE_ACHIEVEMENT = "achievement";
    /// <summary>
    /// These three belong to the scene block, but their names lack the SCENE_ prefix.
    /// </summary>
    public const string SHARE_NEW_FOOD = "share_new_food";
    public const string MAIN_SCENE_INVITE_FRIEND = "main_scene_invite_friend";
    public const string CHEF_LIST_INVITE_FRIEND = "chef_list_invite_friend";

    /// <summary>
    /// Tutorial-step values, mostly as begin/end pairs per guide number. There are no guide2
    /// values, and LEVELUP_TO_2 sits between guide1 and guide3. Guide1 adds house and disaster
    /// steps, guide3 adds a tap step, and guides 4 and 6 have only a begin value.
    /// </summary>
    public const string GUIDE1_BEGIN = "guide1_begin";
    public const string GUIDE1_HOUSE = "guide1_house";
    public const string GUIDE1_DISASTER = "guide1_disaster";
    public const string GUIDE1_END = "guide1_end";
    public const string LEVELUP_TO_2 = "levelup_to_2";
    public const string GUIDE3_BEGIN = "guide3_begin";
    public const string GUIDE3_TAP = "guide3_tap";
    public const string GUIDE3_END = "guide3_end";
    public const string GUIDE4_BEGIN = "guide4_begin";
    public const string GUIDE5_BEGIN = "guide5_begin";
    public const string GUIDE5_END = "guide5_end";
    public const string GUIDE6_BEGIN = "guide6_begin";
    public const string GUIDE7_BEGIN = "guide7_begin";
    public const string GUIDE7_END = "guide7_end";
    public const string GUIDE8_BEGIN = "guide8_begin";
    public const string GUIDE8_END = "guide8_end";
    public const string GUIDE9_BEGIN = "guide9_begin";
    public const string GUIDE9_END = "guide9_end";
    public const string GUIDE10_BEGIN = "guide10_begin";
    public const string GUIDE10_END = "guide10_end";
    public const string GUIDE11_BEGIN = "guide11_begin";
    public const string GUIDE11_END = "guide11_end";
    public const string GUIDE12_BEGIN = "guide12_begin";
    public const string GUIDE12_END = "guide12_end";
}
