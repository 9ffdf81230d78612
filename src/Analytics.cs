/*
 * Logs a GoogleAnalyticsV3 screen view at start, but only when a tracker is assigned.
 */
using UnityEngine;

public class Analytics : MonoBehaviour 
{
    public GoogleAnalyticsV3 MyAnalytics;

    // Use this for initialization
	void Start () 
    {
        if (MyAnalytics != null)
            MyAnalytics.LogScreen("Uruchomiono aplikację Astro Mining");
	}
}
