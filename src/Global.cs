using System.IO;
using cn.bmob.api;
using cn.bmob.exception;
using cn.bmob.io;
using cn.bmob.response;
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

    private EducationUI.EducationGuideNode _guideLayerNode;

    /// <summary>
    /// The rank server: a table per area and day or week, "IOSRank{Day|Week}Pro{area}{index}".
    /// </summary>
    public BmobUnity bmobUnity = new BmobUnity();

    /// <summary>
    /// How many rows of a rank table are read, best first.
    /// </summary>
    private const int RankReadCount = 50;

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
        SignTaskUI.SignTaskUIBinder.BindAll();
        TestUI.TestUIBinder.BindAll();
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
    /// The guide overlay over the main screen, hidden until a guide shows it. A tap on it is posted
    /// for the step that waits for one.
    /// </summary>
    public void CreateGuideLayerNode()
    {
        if (_guideLayerNode != null)
        {
            return;
        }
        _guideLayerNode = EducationUI.EducationGuideNode.CreateInstance();
        _guideLayerNode.visible = false;
        _guideLayerNode.onClick.Add(() => GuideDataHandler.PostNotification(GuideNotification.TouchGuideLayerMaskNotification));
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
    /// Shows a guide step on top of everything, popups included: the NPC's text (child 1). A
    /// blocking layer takes every touch; a normal one lets them all through to the screen.
    /// </summary>
    public void ShowGuideLayerNode(string text, GuideNodeLayerTouchStatus touchStatus)
    {
        GRoot.inst.AddChild(_guideLayerNode);
        _guideLayerNode.visible = true;
        _guideLayerNode.touchable = touchStatus == GuideNodeLayerTouchStatus.Block;
        _guideLayerNode.GetChildAt(1).text = text;
    }

    /// <summary>
    /// The guide hand points at the centre of the target; with none it hides.
    /// </summary>
    public void UpdateGuideLayerNode(GObject target)
    {
        _guideLayerNode.guideSa.visible = target != null;
        if (target != null)
        {
            _guideLayerNode.guideSa.xy = _guideLayerNode.GlobalToLocal(target.LocalToGlobal(target.size * 0.5f));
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

    /// <summary>
    /// Sends the player's rank rows that changed since they were last sent, then reads every
    /// area's day and week tables of today: each rank entry keeps its table's rows, best first.
    /// </summary>
    public void readRank()
    {
        foreach (RankData data in DataHandler<RankDataHandler>.Instance.dayRankDatas.Values)
        {
            readRank(data, rankTableName("Day", data));
        }
        foreach (RankData data in DataHandler<RankDataHandler>.Instance.weekRankDatas.Values)
        {
            readRank(data, rankTableName("Week", data));
        }
    }

    /// <summary>
    /// Sends every rank row of the player now, changed or not.
    /// </summary>
    public void testWriteRank()
    {
        foreach (RankData data in DataHandler<RankDataHandler>.Instance.dayRankDatas.Values)
        {
            writeRank(data, rankTableName("Day", data), null);
        }
        foreach (RankData data in DataHandler<RankDataHandler>.Instance.weekRankDatas.Values)
        {
            writeRank(data, rankTableName("Week", data), null);
        }
    }

    /// <summary>
    /// The table of the rank's day (1 to 366) or week (0 to 52) of the year.
    /// </summary>
    private string rankTableName(string rankType, RankData data)
    {
        return string.Format("IOSRank{0}Pro{1}{2}", rankType, data.id, data.period);
    }

    private void readRank(RankData data, string tableName)
    {
        if (data.writeRankDirty)
        {
            writeRank(data, tableName, () => queryRank(data, tableName));
        }
        else
        {
            queryRank(data, tableName);
        }
    }

    private void queryRank(RankData data, string tableName)
    {
        BmobQuery query = new BmobQuery();
        query.OrderByDescending("count");
        query.Limit(RankReadCount);
        bmobUnity.Find<BmobRank>(tableName, query, (QueryCallbackData<BmobRank> resp, BmobException exception) =>
        {
            if (exception != null)
            {
                Debug.LogError("rank read failed: " + exception.Message);
                return;
            }
            data.updateRankList(resp.results);
        });
    }

    /// <summary>
    /// The player has one row a table (userId and rankKey): it is updated when the table holds
    /// it, created otherwise. done runs once the row is written.
    /// </summary>
    private void writeRank(RankData data, string tableName, System.Action done)
    {
        BmobRank rank = data.bmobRank;
        rank.userId = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId;
        rank.name = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.showName;
        rank.rankKey = "Pro";
        BmobQuery query = new BmobQuery();
        query.WhereEqualTo("userId", rank.userId);
        query.WhereEqualTo("rankKey", rank.rankKey);
        bmobUnity.Find<BmobRank>(tableName, query, (QueryCallbackData<BmobRank> resp, BmobException exception) =>
        {
            if (exception != null)
            {
                rankWritten(data, exception, done);
                return;
            }
            if (resp.results.Count > 0)
            {
                bmobUnity.Update(tableName, resp.results[0].objectId, rank, (UpdateCallbackData updated, BmobException e) => rankWritten(data, e, done));
            }
            else
            {
                bmobUnity.Create(tableName, rank, (CreateCallbackData created, BmobException e) => rankWritten(data, e, done));
            }
        });
    }

    /// <summary>
    /// A row that could not be written stays changed, to be sent again with the next read.
    /// </summary>
    private void rankWritten(RankData data, BmobException exception, System.Action done)
    {
        if (exception != null)
        {
            Debug.LogError("rank write failed: " + exception.Message);
        }
        else
        {
            data.writeRankDirty = false;
        }
        if (done != null)
        {
            done();
        }
    }
}
