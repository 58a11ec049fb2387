using System.Collections.Generic;

namespace GameHTTP
{
    /// <summary>
    /// A request to the game server's socket. This build plays offline and sends none; only the
    /// pool of reusable requests is kept.
    /// </summary>
    public class WebSocketRequest
    {
        private static readonly Stack<WebSocketRequest> _pool = new Stack<WebSocketRequest>();

        public static void Clear()
        {
            _pool.Clear();
        }
    }

    /// <summary>
    /// A message from the game server's socket; only the pool of reusable messages is kept.
    /// </summary>
    public class WebSocketMessage
    {
        private static readonly Stack<WebSocketMessage> _pool = new Stack<WebSocketMessage>();

        public static void Clear()
        {
            _pool.Clear();
        }
    }
}
