// Plain stand-in for the analytics service that GoogleAnalyticsHandler reports to: it records and logs
// each event and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
    public static List<string> Events = new List<string>();

    public static void LogEvent(string category, string action)
    {
        Events.Add(category + "/" + action);
        Debug.Log("Analytics: " + category + "/" + action);
    }
}
