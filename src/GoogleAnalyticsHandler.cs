/// <summary>
/// Reports two advertisement events to Analytics under the category Advertisement.
/// </summary>
public static class GoogleAnalyticsHandler
{
    public static void ShowAd()
    {
        Analytics.LogEvent("Advertisement", "ShowAd");
    }

    public static void AdNotReady()
    {
        Analytics.LogEvent("Advertisement", "AdNotReady");
    }
}
