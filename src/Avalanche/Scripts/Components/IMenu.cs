/*
 * Base MonoBehaviour for menus. Show and Hide switch the Panel object on and off through
 * NGUITools, and IsPanelShowing reads that state back. Subclasses are meant to override
 * OnBackButtonPressed; the base version only logs a warning and pauses the editor with
 * Debug.Break.
 */
using UnityEngine;

public class IMenu : MonoBehaviour
{
	protected const float TWEEN_POSITION_TIME = 0.4f;
	protected const float TWEEN_SCALE_TIME = 0.35f;
	
	public bool RequiresShadowBackground	= false;
	public bool RequiresCoinsShown			= false;
	public bool RequiresCoinsGemsShown		= false;
	public bool RequiresMissionPanel		= false;
	
	public int CurrentCoinsOffset			= 0;
	public int IPadCurrentCoinsOffset		= 0;
	public int IOSCurrentCoinsOffset		= -25;
	public int IPhone5CurrentCoinsOffset	= 50;
	public int AmazonCurrentCoinsOffset		= 0;

	public GameObject Panel;
	
	public float InAppPurchaseCheckDelay	= -1.0f;
	
	public virtual void Show()
	{
		NGUITools.SetActive(Panel, true);
	}
	
	public virtual void Hide()
	{
		NGUITools.SetActive(Panel, false);
	}
	
	public virtual void OnBackButtonPressed()
	{
		AVDebug.LogWarning("IMenu: OnBackButtonPressed Not Implemented!!!");
		Debug.Break();
	}
	
	public bool IsPanelShowing()
	{
		// This reads only Panel's own active flag, so it can be true while a parent object is
		// inactive and the panel cannot be seen.
		return Panel.activeSelf;
	}
	
	public override string ToString()
	{
		return GetType().ToString();
	}
}
