public static class CommonConfig
{
    /// <summary>
    /// While false, TimerManager adds and removes no timers.
    /// </summary>
    public static bool DataHandlerCanUseTimer = true;

    public static bool canShowFPS = false;
}
