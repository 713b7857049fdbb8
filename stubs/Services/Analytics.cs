// Stand-in for the Flurry analytics plug-in: there is no analytics service here, so each event is only
// recorded in a list and logged.
using System.Collections.Generic;
using UnityEngine;

public static class Flurry
{
	/// <summary>Every event tracked, as "name" or "name key=value ...".</summary>
	public static List<string> Events = new List<string>();

	public static void TrackEvent(string name)
	{
		Track(name);
	}

	public static void TrackEvent(string name, string value, string key)
	{
		Track(name + " " + key + "=" + value);
	}

	public static void TrackEvent(string name, string value1, string key1, string value2, string key2)
	{
		Track(name + " " + key1 + "=" + value1 + " " + key2 + "=" + value2);
	}

	private static void Track(string text)
	{
		Events.Add(text);
		Debug.Log("Flurry: " + text);
	}
}
