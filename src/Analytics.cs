/*
 * Sends game events to Flurry, using the enum value's name as the event name, optionally with a
 * key-value string array.
 */
using UnityEngine;

public static class Analytics{
	
	public static void Log(AnalyticEvents eventType){
		FlurryAnalytics.Instance().LogEvent(eventType.ToString());
	}
	
	public static void Log(AnalyticEvents eventType, params string[] keyVals){
		FlurryAnalytics.Instance().LogEvent(eventType.ToString(), keyVals, false);
	}
		
}
