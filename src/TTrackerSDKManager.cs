/*
 * Sends game analytics events from Unity to Android Java code. InitManager creates a hidden,
 * persistent GameObject carrying this component, and Awake makes the first instance the static
 * Instance and removes later copies. Each Log method writes the event to the Unity console and
 * then calls a static Java method of the same name through the cached activity object. The
 * activity is looked up once, on first use.
 */
using UnityEngine;

public class TTrackerSDKManager : MonoBehaviour
{
    /// <summary>
    /// Passed as the ad type argument by all four ad-logging methods, so every ad event is reported
    /// under this one type.
    /// </summary>
    public const string AdTypeRewardVideo = "激励视频";
    /// <summary>
    /// Cached activity reference, filled on the first read of Context and shared by all instances.
    /// </summary>
    private static AndroidJavaObject m_context = null;

    private static AndroidJavaObject Context
    {
        get
        {
            if (m_context == null)
            {
                // Reads the static curActivity field of the activity class once. The using block
                // releases only the class handle, while the returned activity object stays cached.
                using (var activityClass = new AndroidJavaClass("com.brinefen.mergefood.buadapi.MainActivity"))
                {
                    m_context = activityClass.GetStatic<AndroidJavaObject>("curActivity");
                }
            }
            return m_context;
        }
    }

    public static TTrackerSDKManager Instance { get; private set; }

    /// <summary>
    /// Call once at startup. The GameObject constructor adds the component, which runs Awake
    /// immediately, so Instance is already settled when the check below runs.
    /// </summary>
    public static void InitManager()
    {
        const string PluginName = "UnityTTrackerSDKPlugin";
        var globalType = typeof(TTrackerSDKManager);
        var pluginObject = new GameObject(PluginName, new System.Type[] { globalType });
        var manager = pluginObject.GetComponent<TTrackerSDKManager>();
        // Instance differs from the new component only when an earlier instance, such as one
        // placed in a scene, claimed it first.
        if (Instance != manager)
            Debug.LogWarning("It looks like you have the " + globalType.Name + " on a GameObject in your scene. " + "Please remove the script from your scene.");
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // Keeps the tracker alive across scene loads, and hides it from the hierarchy view.
            DontDestroyOnLoad(gameObject);
            gameObject.hideFlags = HideFlags.HideInHierarchy;
        }
        else
        {
            // Removes only this duplicate component. The first instance stays as Instance.
            Destroy(this);
        }


    }

    void OnDestroy()
    {
        // The check ensures that destroying a duplicate never clears the real singleton.
        if (Instance == this)
            Instance = null;
    }

    public void LogAdRequest(int lev, string ad_position)
    {
        Debug.LogFormat("TTracker LogAdRequest lev {0} ad_position {1}", lev, ad_position);
        // The position is sent twice, followed by a fixed count of 1. The arguments must match the
        // Java method's parameter order and types.
        Context.CallStatic("logAdRequest", lev, AdTypeRewardVideo, ad_position, ad_position, 1);
    }
    public void LogAdSend(int lev, string ad_position)
    {
        Debug.LogFormat("TTracker LogAdSend lev {0} ad_position {1}", lev, ad_position);
        Context.CallStatic("logAdSend", lev, AdTypeRewardVideo, ad_position, ad_position, 1);
    }
    public void LogAdShow(int lev, string ad_position)
    {
        Debug.LogFormat("TTracker LogAdShow lev {0} ad_position {1}", lev, ad_position);
        Context.CallStatic("logAdShow", lev, AdTypeRewardVideo, ad_position, ad_position, 1);
    }
    public void LogAdClickButton(int lev, string ad_position)
    {
        Debug.LogFormat("TTracker LogAdClickButton lev {0} ad_position {1}", lev, ad_position);
        Context.CallStatic("logAdClickButton", lev, AdTypeRewardVideo, ad_position, ad_position, 1);

    }
    public void LogLevelUp(int belev, int get_exp, string method, int aflev)
    {
        Debug.LogFormat("TTracker LogLevelUp belev {0} get_exp {1} method {2} aflev {3}", belev, get_exp, method, aflev);
        // belev and aflev bracket the level change, and get_exp is the experience gained.
        Context.CallStatic("logLevelUp", belev, get_exp, method, aflev);
    }
    public void LogGuide(int lev, int guide_id, string guide_name)
    {
        Debug.LogFormat("TTracker LogGuide lev {0} guide_id {1} guide_name {2}", lev, guide_id, guide_name);
        Context.CallStatic("logGuide", lev, guide_id, guide_name);
    }
    public void LogGetItem(int lev, string item_type, string item_name, string method, int item_num)
    {
        Debug.LogFormat("TTracker LogGetItem lev {0} item_type {1} item_name {2} method {3} item_num {4}", lev, item_type, item_name, method, item_num);
        Context.CallStatic("logGetItem", lev, item_type, item_name, method, item_num);
    }
    public void LogCostItem(int lev, string item_type, string item_name, string method, int item_num)
    {
        Debug.LogFormat("TTracker LogCostItem lev {0} item_type {1} item_name {2} method {3} item_num {4}", lev, item_type, item_name, method, item_num);
        Context.CallStatic("logCostItem", lev, item_type, item_name, method, item_num);
    }
    public void LogStartPlay(int lev, string ectype_type, int ectype_id)
    {
        Debug.LogFormat("TTracker LogStartPlay lev {0} ectype_type {1} ectype_id {2}", lev, ectype_type, ectype_id);
        Context.CallStatic("logStartPlay", lev, ectype_type, ectype_id);
    }
    public void LogShareClick(int lev, string share_type, string share_media)
    {
        Debug.LogFormat("TTracker LogShareClick lev {0} share_type {1} share_media {2}", lev, share_type, share_media);
        Context.CallStatic("logShareClick", lev, share_type, share_media);
    }
    public void LogShareResult(int lev, string share_content, string share_media, string result)
    {
        Debug.LogFormat("TTracker LogShareResult lev {0} share_content {1} share_media {2} result {3}", lev, share_content, share_media, result);
        Context.CallStatic("logShareResult", lev, share_content, share_media, result);
    }
    public void LogGetCoins(int lev, string coin_type, string method, double coin_num, double coin_left)
    {
        Debug.LogFormat("TTracker LogGetCoins lev {0} coin_type {1} method {2} coin_num {3} coin_left {4}", lev, coin_type, method, coin_num, coin_left);
        // The coin values stay doubles, so they are passed to Java as doubles. The Java method's
        // parameters must accept that type.
        Context.CallStatic("logGetCoins", lev, coin_type, method, coin_num, coin_left);
    }
    public void LogCostCoins(int lev, string coin_type, string method, double coin_num, double coin_left)
    {
        Debug.LogFormat("TTracker LogCostCoins lev {0} coin_type {1} method {2} coin_num {3} coin_left {4}", lev, coin_type, method, coin_num, coin_left);
        Context.CallStatic("logCostCoins", lev, coin_type, method, coin_num, coin_left);
    }
}
