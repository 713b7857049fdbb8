using UnityEngine;

/// <summary>
/// What the device the game runs on can do.
/// </summary>
public static class AVApplication
{
	public static bool HasTouchscreen()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}
	
	public static bool HasKeyboard()
	{
		return !HasTouchscreen();
	}
	
	/// <summary>
	/// iOS apps may not quit themselves; the others may.
	/// </summary>
	public static bool CanQuitToDesktop()
	{
		return Application.platform != RuntimePlatform.IPhonePlayer;
	}
}
