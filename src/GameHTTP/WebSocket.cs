namespace GameHTTP
{
    /// <summary>
    /// A request to the game server's socket. This build plays offline and sends none, so there is
    /// nothing to clear.
    /// </summary>
    public class WebSocketRequest
    {
        public static void Clear()
        {
        }
    }

    /// <summary>
    /// A message from the game server's socket. None comes in offline, so there is nothing to clear.
    /// </summary>
    public class WebSocketMessage
    {
        public static void Clear()
        {
        }
    }
}
