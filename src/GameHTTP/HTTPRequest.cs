// Stand-in for the game server's HTTP requests: this build plays offline, so every request fails.
using System;

namespace GameHTTP
{
    /// <summary>
    /// How a failed request tells the player.
    /// </summary>
    public enum ErrorPopupType
    {
        None,
    }

    /// <summary>
    /// A message from the game server.
    /// </summary>
    public class HTTPMessage
    {
    }

    /// <summary>
    /// A request to the game server (module and action). This build plays offline and has no
    /// server: a started request is answered at once with no message, as a failed one.
    /// </summary>
    public class HTTPRequest
    {
        private readonly Action<HTTPRequest, HTTPMessage> _callback;

        public ErrorPopupType PopupType { get; set; }

        public HTTPRequest(string module, string action, Action<HTTPRequest, HTTPMessage> callback)
        {
            _callback = callback;
        }

        public void SetParams(string key, object value)
        {
        }

        public void RequestStart()
        {
            _callback(this, null);
        }
    }
}
