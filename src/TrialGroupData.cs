/*
 * Holds one active TrialData for a trial group. It is chosen first from the config's fixed
 * sequence, then from a cycle list that refills from config whenever it runs empty. In status 0,
 * statCount feeds the trial. When the trial reports status 1, its reward is claimed, the next
 * trial is loaded and the group enters cooldown (status 1) until targetTime. updateByNtpTime
 * switches it back to 0. toCacheData and reloadDataByData save and restore this state, and events
 * report start, stats, progress and completion.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrialGroupData : UnitSimpleData<TrialGroupConfig>
{
    public event OnTrialGroupStart onTrialGroupStartEvent;
    public event OnTrialGroupStat onTrialGroupStatEvent;
    public event OnTrialGroupUpdate onTrialGroupUpdateEvent;
    public event OnTrialAction onTrialCompleteEvent;

    /// <summary>
    /// 0 means trials are counting, 1 means cooldown until targetTime.
    /// </summary>
    public int status { get; private set; }
    public int sequenceIndex { get; private set; }
    /// <summary>
    /// Trial ids still left in the current pass through config.cycle. Entries are consumed from the
    /// front.
    /// </summary>
    public List<int> cycle { get; private set; }
    public int remainTime { get; private set; }
    public int targetTime { get; private set; }
    public int completeCount { get; private set; }
    public Dictionary<int, int> killHumanCountIndex { get; private set; }
    public TrialData trialData { get; private set; }
    public ITrialGroupListener listener;

    public override void initialize()
    {
        base.initialize();
        trialData = new TrialData();
        cycle = new List<int>();
        killHumanCountIndex = new Dictionary<int, int>();
    }
    protected override void reloadDataByConfig()
    {
        base.reloadDataByConfig();
        status = 0;
        sequenceIndex = 0;
        targetTime = 0;
        completeCount = 0;
        // The next trial is not loaded here. The dirty flag defers loading to
        // reloadTrialDataByDirty.
        reloadTrialDataDirty = true;
        setStayStatus();
    }
    protected override void reloadDataByData(Dictionary<string, object> parameters)
    {
        base.reloadDataByData(parameters);
        status = DictionaryConvert.intValue(parameters, "status", 0);
        sequenceIndex = DictionaryConvert.intValue(parameters, "sequenceIndex", 0);
        targetTime = DictionaryConvert.intValue(parameters, "targetTime", 0);
        completeCount = DictionaryConvert.intValue(parameters, "completeCount", 0);

        // Cached keys come back as strings and are turned back into ints.
        Dictionary<string, object> killHumanCountIndexDictionary = DictionaryConvert.dictionaryValue(parameters, "killHumanCountIndex", null) as Dictionary<string, object>;
        if (killHumanCountIndexDictionary != null)
        {
            foreach (KeyValuePair<string, object> keyValue in killHumanCountIndexDictionary)
            {
                killHumanCountIndex[ObjectConvert.toInt(keyValue.Key)] = ObjectConvert.toInt(keyValue.Value);
            }
        }
        List<object> cycleList = DictionaryConvert.listValue(parameters, "cycle", null);
        if (cycleList != null)
        {
            foreach (object value in cycleList)
            {
                cycle.Add(ObjectConvert.toInt(value));
            }
        }
        Dictionary<string, object> trialParameters = DictionaryConvert.dictionaryValue(parameters, "trial", null) as Dictionary<string, object>;
        // A missing trial entry, or an id the config does not know, only sets the dirty flag, so a
        // fresh trial is loaded on the next reloadTrialDataByDirty.
        reloadTrialDataByParameters(trialParameters);
    }
    protected override void updateValue()
    {
        base.updateValue();
        remainTime = 0;
        if (status == 1)
        {
            // The remaining time is measured against the current NTP time, so a target of 1000 at
            // time 940 gives 60.
            remainTime = targetTime - NTPManger.Instance.time;
        }
    }

    public bool reloadTrialDataDirty;
    public void reloadTrialDataByDirty()
    {
        if (reloadTrialDataDirty)
        {
            reloadTrialDataDirty = false;
            reloadTrialData();
        }
    }
    private void reloadTrialData()
    {
        // Each failed attempt logs a warning and tries again. Every attempt advances sequenceIndex
        // or consumes a cycle entry, so the next try uses the next id.
        while (true)
        {
            if (reloadTrialDataByConfig())
            {
                break;
            }
            else
            {
                UnityEngine.Debug.LogWarning("reloadTrialData, cycle");
            }
        }
    }
    private bool reloadTrialDataByConfig()
    {
        int id = -1;
        // With sequence [5,7] and cycle [2,3], successive calls yield 5, 7, 2, 3, 2, 3, and so on.
        if (sequenceIndex < config.sequence.Count)
        {
            id = config.sequence[sequenceIndex];
            sequenceIndex++;
        }
        else
        {
            if (cycle.Count == 0)
            {
                cycle.AddRange(config.cycle);
            }
            int tempIndex = 0;
            id = cycle[tempIndex];
            cycle.RemoveAt(tempIndex);
        }

        // An id the config cannot resolve, or a trial whose count or disaster fails to start,
        // counts as a failed attempt.
        TrialConfig trialConfig = this.config.getTrial(id);
        if (trialConfig == null)
        {
            return false;
        }
        trialData.reloadByConfig(trialConfig);
        if (!trialData.startCount(this))
        {
            return false;
        }
        if (!trialData.startDisaster(this))
        {
            return false;
        }
        return true;
    }
    private void reloadTrialDataByParameters(Dictionary<string, object> parameters)
    {
        if (parameters == null)
        {
            reloadTrialDataDirty = true;
            return;
        }

        int trialId = DictionaryConvert.intValue(parameters, "id", 0);
        TrialConfig config = this.config.getTrial(trialId);
        if (config == null)
        {
            UnityEngine.Debug.Log("reloadTrialDataByParameters.id:" + trialId + ", notfound");
            reloadTrialDataDirty = true;
            return;
        }
        trialData.reloadByData(parameters, config);
    }

    private void setStayStatus()
    {
        status = 0;
        if (onTrialGroupStartEvent != null)
        {
            onTrialGroupStartEvent();
        }
    }
    private void setCooldownStatus()
    {
        status = 1;
        // The next trial is loaded as cooldown starts, so it is ready when status returns to 0.
        reloadTrialData();
        int ntpTime = NTPManger.Instance.time;
        // completeCount is already at least 1 on this path. The index is capped at the last entry,
        // so with cooldowns [60,120,300] the first completion waits 60 and the fifth waits 300.
        remainTime = (int)config.cooldown[Mathf.Min(config.cooldown.Count - 1, completeCount - 1)];
        targetTime = ntpTime + remainTime;
        if (onTrialGroupUpdateEvent != null)
        {
            onTrialGroupUpdateEvent();
        }
    }

    public bool updateByNtpTime(int ntpTime)
    {
        if (status != 1)
        {
            return false;
        }
        bool statusChanged = false;
        // Once the target time has been reached or passed, the group returns to status 0 and fires
        // the start event. Otherwise it only refreshes remainTime.
        if (targetTime <= ntpTime)
        {
            setStayStatus();
            statusChanged = true;
        }
        else
        {
            remainTime = targetTime - ntpTime;
            if (onTrialGroupUpdateEvent != null)
            {
                onTrialGroupUpdateEvent();
            }
        }
        return statusChanged;
    }
    public void statCount(int type, TrialParameters parameters)
    {
        // Stats are ignored during cooldown.
        if (status != 0)
        {
            return;
        }
        if (trialData.statCount(type, parameters))
        {
            if (onTrialGroupStatEvent != null)
            {
                onTrialGroupStatEvent(trialData);
            }
            // A trial status of 1 is treated as complete. completeCount is incremented before
            // setCooldownStatus, which uses it to pick the cooldown.
            if (trialData.status == 1)
            {
                trialData.claimReward();
                completeCount++;
                if (onTrialCompleteEvent != null)
                {
                    onTrialCompleteEvent(trialData);
                }
                setCooldownStatus();
            }
        }
    }

    public override Dictionary<string, object> toCacheData()
    {
        cacheData["status"] = status;
        cacheData["sequenceIndex"] = sequenceIndex;
        cacheData["targetTime"] = targetTime;
        cacheData["cycle"] = cycle;
        cacheData["trial"] = trialData.toCacheData();
        cacheData["completeCount"] = completeCount;
        cacheData["killHumanCountIndex"] = killHumanCountIndex;
        // Fields are written into cacheData first, and the base method returns that dictionary.
        return base.toCacheData();
    }
}
