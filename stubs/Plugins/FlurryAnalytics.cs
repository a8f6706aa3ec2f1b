// Stand-in for the Flurry analytics plug-in: no network; it prints each event ("analytics: ...").
using UnityEngine;

public class FlurryAnalytics
{
	static readonly FlurryAnalytics instance = new FlurryAnalytics();

	public static FlurryAnalytics Instance() { return instance; }
	public void LogEvent(string eventName) { Debug.Log("analytics: " + eventName); }
	public void LogEvent(string eventName, string[] parameters, bool isTimed) { Debug.Log("analytics: " + eventName + " " + string.Join(" ", parameters)); }
}
