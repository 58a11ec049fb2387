/*
 * Announces an earn result: offline gold, a permanent output multiplier, or longer durations for
 * the human explosion, a disaster or a space skill, or an extra disaster count. Each constructor
 * takes one config type and stores the matching type constant. That constant picks the status
 * controller page and the branch in OnInit that fills the labels. Only the gold type does more
 * than display: OK applies the output through triggerEarnOutput, and every close plays the gold
 * animation with a haptic pulse.
 */
using UnityEngine;
using DG.Tweening;
using FairyGUI;
using EducationUI;
using Stores;
using Spine.Unity;
using Spine;
using GoogleProtobuf;
using CommonUI;
using SA.Common.Animation;

//收益更新界面
public class EarnGetWindow : PopupWindow<EarnUI.EarnGetMainNode>
{
    /// <summary>
    /// These values double as page indexes of the status controller, which OnInit sets straight
    /// from _type.
    /// </summary>
    public const int EarnGetGoldType = 0;
    public const int EarnGetEarnType = 1;
    public const int EarnGetHumanType = 2;
    public const int EarnGetDisasterType = 3;
    public const int EarnGetSpaceSkillType = 4;
    public const int EarnGetDisasterCountType = 5;

    BaseUISource _uiSource;
    int _type;
    
    public EarnOutputConfig outputConfig;
    public EarnMultipleConfig multipleConfig;
    public EarnHumanExplosionConfig humanExplosionConfig;
    public EarnDisasterConfig disasterConfig;
    public EarnSpaceSkillConfig spaceSkillConfig;
    public EarnDisasterCountConfig disasterCountConfig;

    /// <summary>
    /// Each constructor's default type matches its config. Passing a different type makes OnInit
    /// read a config field that was never set.
    /// </summary>
    public EarnGetWindow(EarnOutputConfig outputConfig, int type = EarnGetGoldType)
    {
        reloadUIConfig();
        _type = type;
        this.outputConfig = outputConfig;
    }

    public EarnGetWindow(EarnMultipleConfig multipleConfig, int type = EarnGetEarnType)
    {
        reloadUIConfig();
        _type = type;
        this.multipleConfig = multipleConfig;
    }

    public EarnGetWindow(EarnHumanExplosionConfig humanExplosionConfig, int type = EarnGetHumanType)
    {
        reloadUIConfig();
        _type = type;
        this.humanExplosionConfig = humanExplosionConfig;
    }

    public EarnGetWindow(EarnDisasterConfig disasterConfig, int type = EarnGetDisasterType)
    {
        reloadUIConfig();
        _type = type;
        this.disasterConfig = disasterConfig;
    }

    public EarnGetWindow(EarnSpaceSkillConfig spaceSkillConfig, int type = EarnGetSpaceSkillType)
    {
        reloadUIConfig();
        _type = type;
        this.spaceSkillConfig = spaceSkillConfig;
    }

    public EarnGetWindow(EarnDisasterCountConfig disasterCountConfig, int type = EarnGetDisasterCountType)
    {
        reloadUIConfig();
        _type = type;
        this.disasterCountConfig = disasterCountConfig;
    }

    /// <summary>
    /// Shared setup for every constructor, so they all load the same package and resource.
    /// </summary>
    void reloadUIConfig()
    {
        _uiSource = new BaseUISource(true, "EarnUI");
        AddUISource(_uiSource);
        PackageName = "EarnUI";
        ResourceName = "EarnGetMainNode";
    }

    public override void Dispose()
    {
        outputConfig = null;
        multipleConfig = null;
        humanExplosionConfig = null;
        disasterConfig = null;
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
        mainNode.adapterNode.mainNode.status.selectedIndex = _type;
        if (_type == EarnGetGoldType)
        {
            //计算小时
            var h = Mathf.CeilToInt(outputConfig.time / 3600f);
            mainNode.adapterNode.mainNode.titleDescLabel.text = string.Format(Common.LocalizedStringForKey("时间飞逝，你获得了{0}小时收益"), h);
            // The gold shown is computed from the same time, cast to int seconds.
            mainNode.adapterNode.mainNode.goldLabel.text = educationData.getOfflineOutputByTime((int)outputConfig.time).toMPString();
        }
        else if(_type == EarnGetEarnType)
        {
            mainNode.adapterNode.mainNode.titleDescLabel.text = Common.LocalizedStringForKey("所有区域所有灾害得到史诗级加强！");
            mainNode.adapterNode.mainNode.earnLabel.text = string.Format(Common.LocalizedStringForKey("杀人收益永久增加{0}倍"), multipleConfig.rate);
        }
        else if(_type == EarnGetHumanType)
        {
            mainNode.adapterNode.mainNode.titleDescLabel.text = Common.LocalizedStringForKey("人口爆炸增益");
            mainNode.adapterNode.mainNode.earnLabel1.text = string.Format(Common.LocalizedStringForKey("提示：每次升级都可以提升{0}秒"), humanExplosionConfig.time);
            // Base addDuration plus the bonus earned so far, the same sum AdSpaceSkillWindow uses
            // for space skills.
            var addDuration = (int)(educationData.humanExplosionConfig.addDuration +  EducationNode.Instance.mainData.earnData.getAddTimeByHumanExplosion());
            string curTime = DateTimeFormatter.Default.GetFormatString(addDuration);
            mainNode.adapterNode.mainNode.earnLabel2.text = string.Format(Common.LocalizedStringForKey("生效时间提升至:{0}"), curTime);
        }
        else if(_type == EarnGetDisasterType)
        {
            var data = EducationNode.Instance.mainData.getDisasterUIDataById(disasterConfig.disasterId);
            var title = Common.LocalizedStringForKey(data.objectConfig.Title);
            mainNode.adapterNode.mainNode.titleDescLabel.text = string.Format(Common.LocalizedStringForKey("{0}增益"), title);
            mainNode.adapterNode.mainNode.earnLabel1.text = string.Format(Common.LocalizedStringForKey("提示：每次升级都可以提升{0}秒"), disasterConfig.time);
            // For a disaster the base is its current ad duration instead of a config value.
            var addDuration = (int)(data.data.ad.curDuration +  EducationNode.Instance.mainData.earnData.getAddTimeByDisaster(disasterConfig.disasterId));
            string curTime = DateTimeFormatter.Default.GetFormatString(addDuration);
            mainNode.adapterNode.mainNode.earnLabel2.text = string.Format(Common.LocalizedStringForKey("生效时间提升至:{0}"), curTime);
        }
        else if (_type == EarnGetSpaceSkillType)
        {
            var name =  Common.LocalizedStringForKey(string.Format("spaceSkillName{0}", spaceSkillConfig.spaceSkillId));
            mainNode.adapterNode.mainNode.titleDescLabel.text = string.Format(Common.LocalizedStringForKey("{0}增益"), name);
            mainNode.adapterNode.mainNode.earnLabel1.text = string.Format(Common.LocalizedStringForKey("提示：每次升级都可以提升{0}秒"), spaceSkillConfig.time);
            var addDuration = (int)(educationData.spaceSkillConfig.addDuration + EducationNode.Instance.mainData.earnData.getAddTimeBySpaceSkill(spaceSkillConfig.spaceSkillId));
            string curTime = DateTimeFormatter.Default.GetFormatString(addDuration);
            mainNode.adapterNode.mainNode.earnLabel2.text = string.Format(Common.LocalizedStringForKey("生效时间提升至:{0}"), curTime);
        }
        else if(_type == EarnGetDisasterCountType)
        {
            var data = EducationNode.Instance.mainData.getDisasterUIDataById(disasterCountConfig.disasterId);
            var title = Common.LocalizedStringForKey(data.objectConfig.Title);
            mainNode.adapterNode.mainNode.titleDescLabel.text = title;
            // Only the extra count is shown; this type fills neither earnLabel1 nor any duration.
            mainNode.adapterNode.mainNode.earnLabel2.text = string.Format(Common.LocalizedStringForKey("额外数量加{0}"), disasterCountConfig.count);
        }
        mainNode.adapterNode.mainNode.okBtn.onClick.Add(okBtnEvent);
        mainNode.adapterNode.mainNode.okBtn.text = Common.LocalizedStringForKey("太棒了！");
    }

    void okBtnEvent()
    {
        if (_type == EarnGetGoldType)
        {
            // Only the gold type applies anything on OK; the other types are already in effect and
            // only shown here.
            educationData.triggerEarnOutput(outputConfig);
        }
        CloseBtnEvent();
    }

    public override void CloseBtnEvent()
    {
        // Runs on every close of a gold-type window, both after OK and through any other path that
        // calls CloseBtnEvent.
        if (_type == EarnGetGoldType)
        {
            EducationNode.Instance.runGoldAnimation(30f);
            TapticEngine.TriggerError();
        }
        base.CloseBtnEvent();
    }
}
