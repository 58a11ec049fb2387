/*
 * Keeps the shared config tables in _configs and the data modules in moduleDatas, both filled in
 * OnInit, and walks them in fixed phases: a full load, a per-area reload and a language change.
 * Each phase finishes a step for every module before the next step starts, so no module's user
 * data is read before every config is loaded.
 */
using System.Collections.Generic;

/// <summary>
/// Every data module, keyed by its table name (the EduModule constants). LoadModules loads the
/// shared tables first, then every module's config, then every module's user data, in the order
/// below: a module only reads the modules listed before it.
/// </summary>
public sealed class ModuleManager : ConfigHandler<ModuleManager>
{
    private List<IConfigHandler> _configs;

    /// <summary>
    /// Public getter, private setter: only OnInit replaces the dictionary.
    /// </summary>
    public Dictionary<string, IDataHandler> moduleDatas { get; private set; }

    protected override void OnInit()
    {
        // Only shared tables: they load before any module and take part in language changes, not
        // in area reloads.
        _configs = new List<IConfigHandler>
        {
            ConfigHandler<LocalizableDataHandler>.Instance,
            ConfigHandler<ObjectDataHandler>.Instance,
            ConfigHandler<RewardDataHandler>.Instance,
        };

        moduleDatas = new Dictionary<string, IDataHandler>();
        // This key and "space" are plain strings, not EduModule constants; a key assigned twice
        // keeps only the later handler.
        moduleDatas["userBase"] = DataHandler<UserBaseDataHandler>.Instance;
        moduleDatas[EduModule.User] = DataHandler<UserDataHandler>.Instance;
        moduleDatas[EduModule.UnlockSystem] = DataHandler<UnlockSystemDataHandler>.Instance;
        moduleDatas[EduModule.Resource] = DataHandler<ResourceDataHandler>.Instance;
        moduleDatas[EduModule.Event] = DataHandler<EventDataHandler>.Instance;
        moduleDatas[EduModule.Rank] = DataHandler<RankDataHandler>.Instance;
        moduleDatas[EduModule.Human] = DataHandler<HumanDataHandler>.Instance;
        moduleDatas[EduModule.Disaster] = DataHandler<DisasterDataHandler>.Instance;
        moduleDatas[EduModule.House] = DataHandler<HouseDataHandler>.Instance;
        moduleDatas[EduModule.AdFreeUpgrade] = DataHandler<AdFreeUpgradeDataHandler>.Instance;
        moduleDatas[EduModule.AdProp] = DataHandler<AdPropDataHandler>.Instance;
        moduleDatas[EduModule.Offline] = DataHandler<OfflineDataHandler>.Instance;
        moduleDatas[EduModule.AdTapHouse] = DataHandler<AdTapHouseDataHandler>.Instance;
        moduleDatas[EduModule.Earn] = DataHandler<EarnDataHandler>.Instance;
        moduleDatas[EduModule.Task] = DataHandler<TaskDataHandler>.Instance;
        moduleDatas[EduModule.Sign] = DataHandler<SignDataHandler>.Instance;
        moduleDatas[EduModule.Trial] = DataHandler<TrialDataHandler>.Instance;
        moduleDatas[EduModule.Honor] = DataHandler<HonorDataHandler>.Instance;
        moduleDatas[EduModule.Shop] = DataHandler<ShopDataHandler>.Instance;
        moduleDatas["space"] = DataHandler<SpaceDataHandler>.Instance;
        moduleDatas[EduModule.Guide] = DataHandler<GuideDataHandler>.Instance;
    }

    public void LoadModules()
    {
        // Three passes: shared tables, then every module's config, then every module's user data,
        // so user data can rely on all configs.
        foreach (IConfigHandler config in _configs)
        {
            config.LoadConfig();
        }
        foreach (IDataHandler module in moduleDatas.Values)
        {
            module.LoadConfig();
        }
        foreach (IDataHandler module in moduleDatas.Values)
        {
            module.LoadUserData();
        }
    }

    /// <summary>
    /// After an area switch: the per-area configs and tables are read for the new area.
    /// </summary>
    public void ReloadModulesByPrefix()
    {
        // Configs of all modules are reloaded before any user data; the shared tables in _configs
        // are left as they are.
        foreach (IDataHandler module in moduleDatas.Values)
        {
            module.ReloadConfigByPrefix();
        }
        foreach (IDataHandler module in moduleDatas.Values)
        {
            module.ReloadUserDataByPrefix();
        }
    }

    public override void ChangeLanguage()
    {
        // Shared tables switch language before the modules, the same order as loading.
        foreach (IConfigHandler config in _configs)
        {
            config.ChangeLanguage();
        }
        foreach (IDataHandler module in moduleDatas.Values)
        {
            module.ChangeLanguage();
        }
    }
}
