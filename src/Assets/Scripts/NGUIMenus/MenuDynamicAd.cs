using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Panel that shows one house advert with a close button. SetAd must be called before Show, because
/// Show reads slotId, adURL and image from the advert it was given.
/// </summary>
public class MenuDynamicAd : IMenu
{
	public GameObject TransformParent;
	public ButtonEventHandler CloseAdButton;
	public ButtonEventHandler Advert;
	
	private UITexture AdvertTexture;
	private AVHouseAd m_CurrentAdvert;
	
	private bool m_Animating = false;
	
	private void Start()
	{
		// Caches the texture on the scene's advert button so the first Show has an existing object
		// to destroy and replace.
		AdvertTexture = Advert.GetComponent<UITexture>();
		
		CloseAdButton.onTouchUpInside += BackButtonOnClick;
		Advert.onTouchUpInside += AdvertOnClick;
	}
	
	public void SetAd(AVHouseAd advert)
	{
		m_CurrentAdvert = advert;
	}
	
	public override void Show()
	{
		base.Show();
		
		// Remove the old advert if there is one
		if(AdvertTexture != null)
		{
			// Each Show builds a fresh texture object. The old handler is unhooked first, so a
			// click is never handled by two advert objects.
			Destroy(AdvertTexture.gameObject);
			Advert.onTouchUpInside -= AdvertOnClick;
		}
		
		GameObject newObj = new GameObject();	
		// Parented under TransformParent so the advert slides with the panel.
		newObj.transform.parent = TransformParent.transform;
		AdvertTexture = newObj.AddComponent<UITexture>();
		newObj.name = "Advert Texture: " + m_CurrentAdvert.slotId;
		// The collider gives the new advert object an area that touches can hit.
		newObj.AddComponent<BoxCollider>();
		Advert = newObj.AddComponent<ButtonEventHandler>();
		Advert.onTouchUpInside += AdvertOnClick;
						
		if(AdvertTexture.material == null)
		{
			Shader shader = Shader.Find("Unlit/Transparent Colored");
			Material newMaterial = new Material(shader);
			AdvertTexture.material = newMaterial;
		}
		AdvertTexture.transform.localPosition = new Vector3(0, 0, -1);
		AdvertTexture.mainTexture = m_CurrentAdvert.image;
		// Sizes the texture to the image. The scale read below is then the advert's pixel size.
		AdvertTexture.MakePixelPerfect();
		AdvertTexture.depth = 2;
		
		UIButtonScale buttonScale = AdvertTexture.gameObject.AddComponent<UIButtonScale>();
        buttonScale.hover = Vector3.one;
        buttonScale.pressed = new Vector3( 0.975f, 0.975f, 0.975f);
        buttonScale.duration = 0.2f;
		
		float adWidth = AdvertTexture.transform.localScale.x;
		float adHeight = AdvertTexture.transform.localScale.y;
		// Puts the close button on the advert's top-right corner, in front of it (z -2 against
		// -1). For example, a 400x300 image puts it at (200, 150).
		CloseAdButton.transform.localPosition = new Vector3(adWidth/2, adHeight/2, -2);
		
		Flurry.TrackEvent("HouseAdShow", m_CurrentAdvert.slotId, "Slot", m_CurrentAdvert.adURL, "URL");
    	StartCoroutine(AnimatedShow());
	}	
	/// <summary>
	/// Animates the showing of the ad panel.
	/// </summary>
	/// <returns>
	/// The show.
	/// </returns>
	private IEnumerator AnimatedShow()
	{
		m_Animating = true;
		// Starts one advert width beyond the off-screen tab offset, so even a wide advert begins
		// fully out of view.
		TransformParent.transform.localPosition = new Vector3( NMenuManager.TabXOffscreenOffset + AdvertTexture.transform.localScale.x, 0, 0);
		AVUtility.TweenPositionEaseInOut( TransformParent, TWEEN_POSITION_TIME, Vector3.zero );
		
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		m_Animating = false;
	}
	
	/// <summary>
	/// Animates the hide of the ad panel, then calls the finishAction for when the previous panel should be shown.
	/// </summary>
	/// <returns>
	/// The hide.
	/// </returns>
	/// <param name='finishAction'>
	/// Finish action - The function that will get called after the "Hide" animation has been completed.
	/// </param>
	private IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		
		AVUtility.TweenPositionEaseInOut( TransformParent, TWEEN_POSITION_TIME, new Vector3( -NMenuManager.TabXOffscreenOffset - AdvertTexture.transform.localScale.x, 0, 0) );		
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
        finishAction();
		m_Animating = false;
	}
	
	/// <summary>
	/// Called when we click on the advert.
	/// </summary>
	/// <param name='sender'>
	/// Event Sender.
	/// </param>
	/// <param name='e'>
	/// Event Args.
	/// </param>
	private void AdvertOnClick(object sender, EventArgs e)
	{
		// Pops at once with no hide animation and without checking m_Animating, then tracks and
		// opens the advert.
		NMenuManager.Manager.PopMenu();
		Flurry.TrackEvent("HouseAdClick", m_CurrentAdvert.slotId, "Slot", m_CurrentAdvert.adURL, "URL");
        m_CurrentAdvert.AdvertPressed();
	}
	
	/// <summary>
	/// Back button has been pressed.
	/// </summary>
	/// <param name='sender'>
	/// Event Sender.
	/// </param>
	/// <param name='e'>
	/// Event Args.
	/// </param>
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		// Ignored while a tween runs, so repeated presses cannot start overlapping hides that each
		// pop a menu.
		if(m_Animating == false)
		{
			AudioManager.PlayMenuBack();
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.PopMenu(); }));
		}
	}
	
	/// <summary>
	/// Called when we press the QUIT application button.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		// The hardware back key behaves like the close button.
		BackButtonOnClick(null, null);
	}
	
	public override string ToString()
	{
		return string.Format("Dynamic Advert");
	}
}
