public static class CommonConfig
{
    /// <summary>
    /// While false, TimerManager adds and removes no timers.
    /// </summary>
    public static bool DataHandlerCanUseTimer = true;

    public static bool canShowFPS = false;

    /// <summary>
    /// The game's page in the app store, where a review is written.
    /// </summary>
    public const string ReviewUrl = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID?action=write-review";

    public static string GetReviewUrl()
    {
        return ReviewUrl;
    }
}
