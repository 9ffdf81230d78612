// Stand-in for the Google Analytics plug-in's tracker: no analytics service can be reached here,
// so a screen view is written to the console as one line.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen(string title) {
		System.Console.WriteLine("analytics: screen " + title);
	}
}
