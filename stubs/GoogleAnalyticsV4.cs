// Stand-in for Google Analytics' Unity plugin (GoogleAnalyticsV4): nothing is sent; each hit
// prints what it would log.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }

    public void LogScreen(string title)
    {
        Console.WriteLine("analytics: screen " + title);
    }
}
