/*
 * Popup that grows into view and offers two choices: go to the character store, or close it. Show
 * activates the panel, records an analytics event, starts the scale-up tween and hides the advert
 * banner. Each button records its choice and then runs AnimatedHide, which carries out the
 * navigation and stores a PlayerPrefs flag. The handlers are attached in Start, so the buttons do
 * nothing until Unity has called it.
 */
using UnityEngine;
using System.Collections;
using System;

public class BarbarianInfoPanel : IMenu
{
	public GameObject ScaleParent;
	
	public ButtonEventHandler ButtonStore;
	public ButtonEventHandler ButtonLater;
	
	void Start ()
	{
		ButtonStore.onTouchUpInside += ButtonStoreOnClick;
		ButtonLater.onTouchUpInside += ButtonLaterOnClick;
	}
	
	private void ButtonStoreOnClick(object sender, EventArgs e)
	{
		Flurry.TrackEvent("CloseGingerbreadAd", "Store", "Choice");
		StartCoroutine(AnimatedHide(() =>
		                            {NMenuManager.Manager.PopMenu(false);
			NMenuManager.Manager.DisplayCostumePanel(CostumesMenu.CharacterStore);}
		               ));
	}
	
	private void ButtonLaterOnClick(object sender, EventArgs e)
	{
		Flurry.TrackEvent("CloseGingerbreadAd", "Cancel", "Choice");
		StartCoroutine(AnimatedHide(() => {NMenuManager.Manager.PopMenu();}));
	}
	
	public override void Show()
	{
		base.Show();
		Flurry.TrackEvent("GingerbreadAdvertShow");
		StartCoroutine(AnimatedShow());
		AVAdwhirlManager.Instance.HideAdvert();
	}
	
	IEnumerator AnimatedShow()
	{
		// The panel starts at a quarter of full size, and the 0.75 s EaseInOut tween grows it to
		// scale one. The wait keeps the coroutine running only for the tween's length.
		ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.75f, Vector3.one);
		scaleTween.method = UITweener.Method.EaseInOut;
		yield return new WaitForSeconds(0.75f);
	}
	
	IEnumerator AnimatedHide(System.Action finishAction)
	{
		// The finish action runs at once, and nothing is awaited before it. The flag is written
		// after the navigation has already happened.
		finishAction();
		
		// SET THE ADVERT TO HAVE SHOWN!!! ONLY SHOWS ONCE FOREVER!
		PlayerPrefs.SetInt("GingerbreadPopup", 1);
		PlayerPrefs.Save();
		
		yield break;
	}
	
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		// Back is handled exactly like the Later button.
		ButtonLaterOnClick(sender, e);
	}
	
	public override string ToString()
	{
		return string.Format("Character Advertisement");
	}
}
