using UnityEngine;

public static class AVDebug
{
	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}
	
	public static void LogError(string message)
	{
		Debug.LogError(message);
	}
}
