/*
 * Gives the game one shared instance for channel account and tracking calls; every method only
 * writes a line to the Unity log, so the calls share no state, need no order and change nothing
 * else.
 */
using UnityEngine;

namespace GameSDK
{
    /// <summary>
    /// The bridge to the store channel's account and analytics SDKs. No SDK is linked in this
    /// build, so the account is local and events are only logged.
    /// </summary>
    public class ChannelManager
    {
        /// <summary>
        /// Created once when the type is first used and never replaced.
        /// </summary>
        public static ChannelManager Instance { get; } = new ChannelManager();

        /// <summary>
        /// Only logs; nothing here needs to run before the tracking calls.
        /// </summary>
        public void InitOrActiviteAccountSDK()
        {
            Debug.Log("ChannelManager: account SDK ready");
        }

        /// <summary>
        /// userId is taken by every tracking method but never logged; eventId appears in the log as
        /// the area.
        /// </summary>
        public void TrackingClickButton(string userId, string button, int eventId)
        {
            Debug.Log("ChannelManager: click " + button + " in area " + eventId);
        }

        /// <summary>
        /// windowName is logged as given; a null prints as an empty string.
        /// </summary>
        public void TrackingPopupWindow(string userId, string windowName)
        {
            Debug.Log("ChannelManager: popup " + windowName);
        }

        public void TrackingScene(string userId, string scene)
        {
            Debug.Log("ChannelManager: scene " + scene);
        }

        /// <summary>
        /// Level events each log the level reached, with the area from eventId.
        /// </summary>
        public void TrackingEventLevelAchievedEvent(string userId, int level, int eventId)
        {
            Debug.Log("ChannelManager: level " + level + " in area " + eventId);
        }

        /// <summary>
        /// Human upgrades log level and area only, with no disaster id.
        /// </summary>
        public void TrackingSpeedUpUpgradeEvent(string userId, int level, int eventId)
        {
            Debug.Log("ChannelManager: human speed level " + level + " in area " + eventId);
        }

        public void TrackingOutputUpgradeEvent(string userId, int level, int eventId)
        {
            Debug.Log("ChannelManager: human output level " + level + " in area " + eventId);
        }

        public void TrackingExtraCountUpgradeEvent(string userId, int level, int eventId)
        {
            Debug.Log("ChannelManager: human extra count level " + level + " in area " + eventId);
        }

        /// <summary>
        /// The disaster upgrade events also log disasterId before the level.
        /// </summary>
        public void TrackingDisasterCountUpgradeEvent(string userId, int level, int eventId, int disasterId)
        {
            Debug.Log("ChannelManager: disaster " + disasterId + " count level " + level + " in area " + eventId);
        }

        public void TrackingDisasterSpeedUpUpgradeEvent(string userId, int level, int eventId, int disasterId)
        {
            Debug.Log("ChannelManager: disaster " + disasterId + " speed level " + level + " in area " + eventId);
        }

        public void TrackingDisasterSkillUpgradeEvent(string userId, int level, int eventId, int disasterId)
        {
            Debug.Log("ChannelManager: disaster " + disasterId + " skill level " + level + " in area " + eventId);
        }

        /// <summary>
        /// Logged as the skill piece level, apart from the skill level above.
        /// </summary>
        public void TrackingDisasterSkillLvUpUpgradeEvent(string userId, int level, int eventId, int disasterId)
        {
            Debug.Log("ChannelManager: disaster " + disasterId + " skill piece level " + level + " in area " + eventId);
        }

        public void TrackingDisasterOutputUpgradeEvent(string userId, int level, int eventId, int disasterId)
        {
            Debug.Log("ChannelManager: disaster " + disasterId + " output level " + level + " in area " + eventId);
        }
    }
}
