using System.IO;
using FairyGUI;
using UnityEngine;

/// <summary>
/// The app-wide coordinator, driven by GlobalController.
/// </summary>
public class Global
{
    private static Global _instance;

    public static Global Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Global();
            }
            return _instance;
        }
    }

    public event OnApplicationFocusDelegate OnFocus;
    public event OnApplicationPauseDelegate OnPause;

    /// <summary>
    /// The smoothed frame time: each frame moves it a tenth of the way to the frame's own.
    /// </summary>
    public float fpsDeltaTime { get; private set; }

    public GlobalControlType controlType { get; set; }

    public Vector2 GRootWH
    {
        get { return GRoot.inst.size; }
    }

    public bool isIPhoneX { get; private set; }

    /// <summary>
    /// Keeps every guide from triggering.
    /// </summary>
    public bool DontTriggerGuide;

    /// <summary>
    /// The kind of scene on screen; the main game's is SceneTypeEdu.
    /// </summary>
    public GlobalSceneType sceneType;

    private GComponent _guideLayerNode;

    /// <summary>
    /// The controller lives for the whole run, so its Update keeps driving this.
    /// </summary>
    public void Awake()
    {
        Object.DontDestroyOnLoad(Object.FindObjectOfType<GlobalController>());
        isIPhoneX = Common.CheckIsIPhone10();
        LoadingUI.LoadingUIBinder.BindAll();
        CommonUI.CommonUIBinder.BindAll();
        ButtonUI.ButtonUIBinder.BindAll();
        AdAutoUI.AdAutoUIBinder.BindAll();
        AdDisasterUI.AdDisasterUIBinder.BindAll();
        AdFreeUpgradePropUI.AdFreeUpgradePropUIBinder.BindAll();
        AdHumExplosionUI.AdHumExplosionUIBinder.BindAll();
        AdSpaceSkillUI.AdSpaceSkillUIBinder.BindAll();
        AdUnlockHouseUI.AdUnlockHouseUIBinder.BindAll();
        ComingSoonUI.ComingSoonUIBinder.BindAll();
        EarnUI.EarnUIBinder.BindAll();
        EventAlibabaUI.EventAlibabaUIBinder.BindAll();
        EventRebirthUI.EventRebirthUIBinder.BindAll();
        LevelUpInfoUI.LevelUpInfoUIBinder.BindAll();
        LevelUpUI.LevelUpUIBinder.BindAll();
        OfflineRewardUI.OfflineRewardUIBinder.BindAll();
        RankUI.RankUIBinder.BindAll();
        RateUI.RateUIBinder.BindAll();
        RebirthUI.RebirthUIBinder.BindAll();
        SettingUI.SettingUIBinder.BindAll();
        ShopProductUI.ShopProductUIBinder.BindAll();
        SingletonData<SettingManager>.Instance.AddCommonPackage();
    }

    /// <summary>
    /// Starts the tracker, loads every data module, starts the day clock on the device's time,
    /// then enters the area the player was in.
    /// </summary>
    public void Start()
    {
        TTrackerSDKManager.InitManager();
        ConfigHandler<ModuleManager>.Instance.LoadModules();
        NTPManger.Instance.ServerTime = DataTimeConvert.greenwichTimestamp(System.DateTime.UtcNow);
        SingletonData<PopupManager>.Instance.ReloadEducationScene(SingletonData<SettingManager>.Instance.currentSceneName);
    }

    public void Update()
    {
        fpsDeltaTime += (Time.unscaledDeltaTime - fpsDeltaTime) * 0.1f;
    }

    public void OnDestroy()
    {
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        if (OnPause != null)
            OnPause(pauseStatus);
    }

    public void OnApplicationFocus(bool focusStatus)
    {
        if (OnFocus != null)
            OnFocus(focusStatus);
    }

    public bool IsEduScene()
    {
        return sceneType == GlobalSceneType.SceneTypeEdu;
    }

    /// <summary>
    /// The guide overlay over the main screen, hidden until a guide shows it.
    /// </summary>
    public void CreateGuideLayerNode()
    {
        if (_guideLayerNode != null)
        {
            return;
        }
        _guideLayerNode = EducationUI.EducationGuideNode.CreateInstance();
        _guideLayerNode.visible = false;
        GRoot.inst.AddChild(_guideLayerNode);
    }

    public void RemoveGuideLayerNode()
    {
        if (_guideLayerNode != null)
        {
            _guideLayerNode.Dispose();
            _guideLayerNode = null;
        }
    }

    public void HiddenGuideLayerNode()
    {
        if (_guideLayerNode != null)
        {
            _guideLayerNode.visible = false;
        }
    }

    /// <summary>
    /// Flies one icon of the object from start to end (both in GRoot coordinates) over duration,
    /// then removes it. The two switches and the locus name are unused: the flight is straight.
    /// </summary>
    public void SetLocusAnimation(Vector2 start, Vector2 end, ObjectConfig objectConfig, bool flag1, bool flag2, float duration, string locus)
    {
        var icon = new GLoader { name = "locusIcon", url = objectConfig.ShowUrl, touchable = false };
        icon.xy = start;
        GRoot.inst.AddChild(icon);
        icon.TweenMove(end, duration).OnComplete(() => icon.Dispose());
    }

    /// <summary>
    /// Where a signed-in platform's avatar is kept on this device.
    /// </summary>
    public string GetPlatformAvatarPath(string platformIdKey, string platformId)
    {
        return Path.Combine(Application.persistentDataPath, "avatar", platformIdKey + "_" + platformId + ".png");
    }
}
