// Stand-ins for the advert networks (NativeX interstitials, the AdWhirl banner): no ad service can be had
// here, so nothing is ever shown; each call is logged, and the banner's height is 0.
using UnityEngine;

public enum NativeXAdPlacement
{
	MAINMENU
}

public static class NativeXCore
{
	public static void showInterstitial(NativeXAdPlacement placement)
	{
		Debug.Log("NativeX: no interstitial here (" + placement + ")");
	}
}

public class AVAdwhirlManager
{
	public static AVAdwhirlManager Instance = new AVAdwhirlManager();

	public void ShowAdvertAtBase()
	{
		Debug.Log("AdWhirl: no banner here");
	}

	public void HideAdvert()
	{
	}

	/// <summary>No banner is ever shown here, so it takes no room.</summary>
	public float GetAdvertHeight()
	{
		return 0f;
	}
}
