/*
 * Tracks the tutorial guides for a player. Guide definitions come from a protobuf table. Each
 * guide's progress lives in user data as a dictionary keyed by the guide id as a string, holding
 * trigger and completion counts, the last step and a complete flag. On user data load, missing
 * entries are created, and guides tied to an already finished guide are marked complete. A live
 * GuideData instance is then built for each guide still incomplete, ordered by config Order. While
 * a guide runs, CurrentGuideData and IsGuiding describe it, and StopGuideData saves its progress
 * and clears both.
 */
using System;
using System.Collections.Generic;
using GameLib.Assets;
using GameLib.NotificationCenter;
using Protobuf;
using UnityEngine;

internal sealed class GuideDataHandler : DataHandler<GuideDataHandler>
{
    #region Property
    
    /// <summary>
    /// 當前有無引导
    /// </summary>
    public bool IsGuiding;
    
    /// <summary>
    /// 当前进行的指引
    /// </summary>
    public GuideData CurrentGuideData;
    
    public ExtendList<GuideData> GuideDataList { get; private set; }
    
    private GuideConfigRoot _guideConfigRoot;
    
    /// <summary>
    /// Each IsGuideN check reads CurrentGuideData only after IsGuiding is true, so it depends on
    /// CurrentGuideData being set whenever IsGuiding is; StopGuideData and CleanCacheData clear the
    /// two together.
    /// </summary>
    public bool IsGuide1
    {
        get { return IsGuiding && CurrentGuideData.GuideConfig.Id == 1; }
    }
    
    public bool IsGuide2
    {
        get { return IsGuiding && CurrentGuideData.GuideConfig.Id == 2; }
    }
    
    public bool IsGuide3
    {
        get { return IsGuiding && CurrentGuideData.GuideConfig.Id == 3; }
    }
    
    public bool IsGuide5
    {
        get { return IsGuiding && CurrentGuideData.GuideConfig.Id == 5; }
    }
    
    public bool IsGuide9
    {
        get { return IsGuiding && CurrentGuideData.GuideConfig.Id == 9; }
    }

    public Dictionary<string, object> IconDictionary = new Dictionary<string, object>
    {
        {USERNAMEKEY, ""}
    };
    public const string USERNAMEKEY = "<USERNAME>";
    #endregion

    #region MainCycle
    
    protected override void OnInit()
    {
        _configRelativeURL = "guide.bytes";
        _tableName = "guide";
        GuideDataList = new ExtendList<GuideData>();
        CurrentGuideData = null;
        // Marks the table as protobuf; OnLoadConfig parses the raw bytes of guide.bytes with
        // GuideConfigRoot.Parser.
        isProtobuf = true;
    }

    public override void CleanCacheData()
    {
        CurrentGuideData = null;
        IsGuiding = false;
        // Every live instance is stopped before the list is emptied, so no guide keeps running
        // after the cache is cleared.
        foreach (var guideData in GuideDataList.ToArray)
        {
            guideData.Stop();
        }
        GuideDataList.Clear();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        _guideConfigRoot = GuideConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    protected override void OnLoadUserData()
    {
        // Runs first so every non-discarded guide has a user-data entry before InitConfig reads it
        // with GetGuideData.
        CheckReloadLocalAndServerData();
        InitGuideDataList();
    }
    #endregion

    #region Method
    
    public GuideConfig GetGuideConfig(int guideId)
    {
        return _guideConfigRoot.Config.objectValue(guideId, null);
    }

    private void CheckReloadLocalAndServerData()
    {
        // Records whether anything changed so user data is saved once after the loop, not once per
        // guide.
        var isSave = false;
        foreach (var kv in _guideConfigRoot.Config)
        {
            var config = kv.Value;
            if (config.Discard)
            {
                continue;
            }
            var guideId = config.Id;
            var data = _userData.dictionaryValue(guideId.ToString(), null);
            var isAddData = false;
            // A guide with no saved entry starts from zero counts, step 0 and not complete; it is
            // added to user data only after the checks below, so it may be stored already
            // complete.
            if (data == null)
            {
                data = new Dictionary<string, object>
                {
                    {"id", guideId},
                    {"triggerCount", 0},
                    {"completeCount", 0},
                    {"stepId", 0},
                    {"complete", false},
                };
                isAddData = true;
            }

            // A guide not yet complete becomes complete when any guide in its RelevanceIds is
            // saved complete; for example, RelevanceIds 4 and 7 with entry "7" complete marks this
            // guide complete.
            if ( !data.boolValue("complete", false))
            {
                if (CheckRelevanceCanComplete(config))
                {
                    data["complete"] = true;
                    isSave = true;
                }
                if (CheckNotSaveCanComplete(config))
                {
                    data["complete"] = true;
                    isSave = true;
                }
            }

            if (isAddData)
            {
                _userData.Add(guideId.ToString(), data);
                isSave = true;
            }
        }

        if (isSave)
        {
            SaveUserData();
        }
    }
    
    private void InitGuideDataList()
    {
        // Instances from an earlier load are stopped and dropped so a reload does not leave
        // duplicate guides running.
        if (GuideDataList.Count > 0)
        {
            foreach (var guideData in GuideDataList.ToArray)
            {
                guideData.Stop();
            }
            GuideDataList.Clear();
        }
        InitConfig();
    }

    private void InitConfig()
    {
        foreach (var kv in _guideConfigRoot.Config)
        {
            var config = kv.Value;
            // Discarded guides get no instance, and CheckReloadLocalAndServerData skips them too.
            if (config.Discard == true)
            {
                continue;
            }
            var id = config.Id;
            var data = GetGuideData(id);
            var guideData = new GuideData();
            // The instance is filled from the saved entry and its config, and only those still
            // incomplete after Init are kept as live guides.
            guideData.ReloadData(data);
            guideData.UpdateGuideConfig(config);
            guideData.Init();
            if (guideData.Complete == false)
            {
                GuideDataList.Add(guideData);
            }
        }

        // Sorting by config Order ascending sets the order in which conditions are created next; a
        // guide with Order 1 gets its condition before one with Order 3.
        GuideDataList.Sort((x, y) => x.GuideConfig.Order.CompareTo(y.GuideConfig.Order));

        foreach (var guideData in GuideDataList.ToArray)
        {
            guideData.CreateCondition();
        }
    }

    
    private bool CheckRelevanceCanComplete(GuideConfig config)
    {
        // Returns true on the first related guide whose saved entry is complete; a null
        // RelevanceIds list, or related ids with no entry, give false.
        if (config.RelevanceIds != null)
        {
            foreach (var id in config.RelevanceIds)
            {
                var data = _userData.dictionaryValue(id.ToString(), null);
                if (data != null && data.boolValue("complete", false))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool CheckNotSaveCanComplete(GuideConfig config)
    {
        if (config == null)
        {
            return false;
        }
        return false;
    }
    
    public void CheckNotSaveCanSave(GuideConfig config)
    {
        if (config == null)
        {
            return;
        }
        if (config.NotSave == true)
        {
            var guideId = config.Id;
            GetGuideComplete(guideId);
        }
    }
    
    #endregion

    #region Data
    /// <summary>
    /// 測試: 直接完成全部引導
    /// </summary>
    public void TestCompleteAllGuide()
    {
        foreach (var guideData in GuideDataList.ToArray)
        {
            var data = _userData.dictionaryValue(guideData.GuideConfig.Id.ToString(), null);
            // Adding the whole CompleteLimit and Trigger.Limit lifts each count to at least its
            // limit from any non-negative start, so Complete comes out true; for example, count 0
            // with limit 1 gives 1 >= 1.
            guideData.CompleteCount += guideData.GuideConfig.CompleteLimit;
            guideData.TriggerCount += guideData.GuideConfig.Trigger.Limit;
            guideData.Complete = guideData.CompleteCount >= guideData.GuideConfig.CompleteLimit;

            data["triggerCount"] = guideData.TriggerCount;
            data["completeCount"] = guideData.CompleteCount;
            data["complete"] = guideData.Complete;
            
            // Each entry is set with false, and the data is saved once after the loop; each
            // instance is refreshed from its entry and stopped.
            SetUserData(guideData.GuideConfig.Id.ToString(), data, false);
            guideData.ReloadData(data);
            guideData.Stop();
        }
        SaveUserData();
    }
    
    public bool CheckAllGuideComplete()
    {
        // Only live instances are checked, so an empty list, as when every guide was complete at
        // load, reports true.
        var complete = true;
        foreach (var guideData in GuideDataList.ToArray)
        {
            if (!guideData.Complete)
            {
                complete = false;
                break;
            }
        }

        return complete;
    }
    
    public Dictionary<string, object> GetGuideData(int guideId)
    {
        return _userData.dictionaryValue(guideId.ToString(), null);
    }

    public GuideData GetGuideInstanceData(int guideId)
    {
        // Linear search of live instances; a guide that was complete at load or is discarded has
        // no instance and gives null.
        foreach (var guideData in GuideDataList.ToArray)
        {
            if (guideData.GuideConfig.Id == guideId)
                return guideData;
        }

        return null;
    }
    
    public bool GetGuideComplete(int guideId)
    {
        // Reads the saved complete flag rather than an instance, so it also answers for guides not
        // in GuideDataList; no entry means false.
        var data = GetGuideData(guideId);
        if (data == null)
        {
            return false;
        }
        return data.boolValue("complete", false);
    }
    
    #endregion

    #region Method

    public bool HadAreaIntensifyGuide()
    {
        return false;
    }
    
    /// <summary>
    /// 只有有觸發到條件才算有作用
    /// 1. 须全都到位
    /// 2. 需先触发(確認資料時)
    /// 3. 若有角色對話，須先完成對話
    /// </summary>
    public void CheckGuideTrigger(GuideData guideData)
    {
        // When the trigger fires and the current guide's config sets TriggerToSaveData, progress
        // is saved now; StopGuideData skips its own save for such guides, so one run counts once.
        if (guideData.CheckGuideTrigger())
        {
            if (CurrentGuideData.GuideConfig.TriggerToSaveData)
            {
                SaveGuideToDataBase();
            }
        }
    }

    /// <summary>
    /// 1.存資料,需完成
    /// 2.若需要紀錄步驟時因為未完成關係，將有做到的步驟保存起來 
    ///所有引导都走此接口关闭
    /// </summary>
    public void StopGuideData()
    {
        if(CurrentGuideData == null) return;
        // The step is ended and the guide layer hidden before any saving, whether the guide
        // finished or stopped early.
        CurrentGuideData.StepEnd();
        Global.Instance.HiddenGuideLayerNode();

        // Guides saved at trigger time are not saved again. Others save here unless
        // CheckLastStepToSaveData is set and the guide stopped before its last step; in that case
        // the counts stay unchanged.
        if (!CurrentGuideData.GuideConfig.TriggerToSaveData)
        {
            if (!CurrentGuideData.GuideConfig.CheckLastStepToSaveData)
            {
                SaveGuideToDataBase();
            }
            else if(CurrentGuideData.IsLastStep)
            {
                SaveGuideToDataBase();   
            }
        }
        // Reloading from the saved entry brings the instance in line with what was just written;
        // if it is now complete, it is stopped.
        var data = GetGuideData(CurrentGuideData.GuideConfig.Id);
        CurrentGuideData.ReloadData(data);
        if (CurrentGuideData.Complete)
        {
            CurrentGuideData.Stop();
        }

        CheckNotSaveCanSave(CurrentGuideData.GuideConfig);
        CurrentGuideData = null;
        IsGuiding = false;
    }

    /// <summary>
    /// 完成導引
    /// </summary>
    public void EndGuideData()
    {
        // After stopping, control returns to the player, the guide-unlock animation is added to
        // the popup manager, and its animation and popup options are triggered.
        StopGuideData();
        Global.Instance.controlType = GlobalControlType.User;
        SingletonData<PopupManager>.Instance.AddAnimation(AnimationOption.GuideUnlockSystem);
        SingletonData<PopupManager>.Instance.TriggerAniOption();
        SingletonData<PopupManager>.Instance.TriggerPopupOption(true, false);
    }

    public void SaveCompleteGuideDataWithGuideId(int guideId)
    {
        if (GetGuideInstanceData(guideId) == null)
        {
            return;
        }
        GetGuideComplete(guideId);
    }
    
    // 紀錄當前完成的步驟
    public void StepCompleteGuideData(GuideData guideData, int stepId)
    {
        StepCompleteGuideDataById(guideData.GuideConfig.Id, stepId);
    }

    public void StepCompleteGuideDataById(int guideId, int stepId)
    {
        // Id 0 and ids without a saved entry are ignored; otherwise the step is recorded and
        // isUpload is set to false on the entry.
        if (guideId == 0)
        {
            return;
        }
        
        var data = GetGuideData(guideId);
        if (data == null)
        {
            return;
        }
        
        data["stepId"] = stepId;
        data["isUpload"] = false;
        SetUserData(guideId.ToString(), data, true);
    }
    
    /// <summary>
    /// 将Complete设为true,完成该引导
    /// </summary>
    private void SaveGuideToDataBase()
    {
        //一次性的不存檔
        if (CurrentGuideData.GuideConfig.NotSave == false)
        {
            // NotSave guides change no counts. Otherwise both counts rise by one and Complete
            // becomes CompleteCount >= CompleteLimit; with CompleteLimit 2, the first save leaves
            // count 1 and incomplete, and the second reaches 2 and completes.
            var data = _userData.dictionaryValue(CurrentGuideData.GuideConfig.Id.ToString(), null);
            CurrentGuideData.CompleteCount++;
            CurrentGuideData.TriggerCount++;
            CurrentGuideData.Complete = CurrentGuideData.CompleteCount >= CurrentGuideData.GuideConfig.CompleteLimit;

            data["triggerCount"] = CurrentGuideData.TriggerCount;
            data["completeCount"] = CurrentGuideData.CompleteCount;
            data["complete"] = CurrentGuideData.Complete;
            SetUserData(CurrentGuideData.GuideConfig.Id.ToString(), data, true);
        }
    }

    #endregion
    
    public void UpdateGuideStepStatus()
    {
        if (!IsGuiding)
        {
            return;
        }

        if (CurrentGuideData != null)
        {
            CurrentGuideData.UpdateStatus();
        }
    }

    #region publish notification

    public static void PostNotification(string notificationName, object source = null, object userInfo = null)
    {
        // Posts only while a guide is running, so guide notifications are dropped at other times.
        if (Instance.IsGuiding)
        {
            NotificationCenter.Default.Post(notificationName, source, userInfo, false);
        }
    }

    public static void PostNotificationGuide2()
    {
        // Each PostNotificationGuideN posts only while guide N is not saved complete, reading the
        // saved flag rather than any live instance.
        if (Instance.GetGuideComplete(2))
        {
            return;
        }
        NotificationCenter.Default.Post("Guide2CheckNotification", null, null, false);
    }

    public static void PostNotificationGuide3()
    {
        if (Instance.GetGuideComplete(3))
        {
            return;
        }
        NotificationCenter.Default.Post("Guide3CheckNotification", null, null, false);
    }

    public static void PostNotificationGuide5()
    {
        if (Instance.GetGuideComplete(5))
        {
            return;
        }
        NotificationCenter.Default.Post("Guide5CheckNotification", null, null, false);
    }

    public static void PostNotificationGuide6()
    {
        if (Instance.GetGuideComplete(6))
        {
            return;
        }
        NotificationCenter.Default.Post("Guide6CheckNotification", null, null, false);
    }

    public static void PostNotificationGuide11()
    {
        if (Instance.GetGuideComplete(11))
        {
            return;
        }
        NotificationCenter.Default.Post("Guide11TriggerNotification", null, null, false);
    }

    public static void PostNotificationGuide12()
    {
        if (Instance.GetGuideComplete(12))
        {
            return;
        }
        NotificationCenter.Default.Post("Guide12TriggerNotification", null, null, false);
    }

    #endregion
}
