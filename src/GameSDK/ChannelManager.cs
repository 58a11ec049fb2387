using UnityEngine;

namespace GameSDK
{
    /// <summary>
    /// The bridge to the store channel's account and analytics SDKs. No SDK is linked in this
    /// build, so the account is local and events are only logged.
    /// </summary>
    public class ChannelManager
    {
        public static ChannelManager Instance { get; } = new ChannelManager();

        public void InitOrActiviteAccountSDK()
        {
            Debug.Log("ChannelManager: account SDK ready");
        }
    }
}
