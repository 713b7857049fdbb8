/*
 * Drives the title screen. Each navigation button, when m_Animating is false, logs an analytics
 * event, plays a sound and starts AnimatedHide, whose callback opens the next menu once the
 * slide-out finishes. Show slides the elements in, sets the alert badges and the Christmas
 * countdown, and re-shows the banner advert. Update keeps the bottom button row lifted above the
 * advert's current height. Back asks for confirmation before popping this menu.
 */
using System;
using System.Collections;
using UnityEngine;

public class MenuMain : IMenu
{
	/// <summary>
	/// Static, so the count survives across instances for the whole run and controls when the
	/// interstitial appears.
	/// </summary>
	private static int m_NumTimesInterstitialShown = 0;
	/// <summary>
	/// Added to the converted advert height, so the buttons sit 10 units lower than the advert's
	/// top edge.
	/// </summary>
	private const float ADVERT_HEIGHT_OFFSET = -10.0f;
    public ButtonEventHandler DailyTaskButton;
    public ButtonEventHandler MissionsButton;
    public ButtonEventHandler MoreCoinsButton;
    public ButtonEventHandler OptionsButton;
    public ButtonEventHandler StoreButton;
	public ButtonEventHandler ScreenButton;
	public ButtonEventHandler LogoButtonHandler;
	public ButtonEventHandler Xmas12DaysButtonHandler;
	public ButtonEventHandler PlayButton;
	
	public UILabel TapToPlayLabel;
    public UILabel VLabel;
	public UILabel XmasDaysRemainingLabel;
	
	public UISprite TitleSprite;
	public UISprite StoreAlert;
	public UISprite DailyTaskAlert;
	public UISprite MissionAlert;
	public UISprite SubtitleSprite;
	public UISprite XmasPresentButtonSprite;
	
	public GameObject ButtonsParent;
	public GameObject TitleParentObject;
	public GameObject XmasButtonParentObject;
		
	public TweenScale wobbleTween;
	
	/// <summary>
	/// True only from the start of AnimatedHide until its callback has run; every navigation
	/// handler checks it to prevent starting a second hide.
	/// </summary>
	private bool m_Animating = false;
	
	/// <summary>
	/// Stops MoveBottomButtons from stacking tweens while Update keeps requesting moves.
	/// </summary>
	private bool movingButtons = false;
	
	private void Start()
	{
        DailyTaskButton.onTouchUpInside += DailyTaskButtonOnClick;
        MissionsButton.onTouchUpInside += MissionsButtonOnClick;
        MoreCoinsButton.onTouchUpInside += MoreCoinsButtonOnClick;
        OptionsButton.onTouchUpInside += OptionsButtonOnClick;
        StoreButton.onTouchUpInside += StoreButtonOnClick;
		ScreenButton.onTouchUpInside += ScreenOnClick;
		LogoButtonHandler.onTouchUpInside += OnLogoClick;
		Xmas12DaysButtonHandler.onTouchUpInside += Xmas12DaysButtonOnClick;
		PlayButton.onTouchUpInside += ScreenOnClick;
		
		// Places the elements at their hidden positions before the first Show slides them in.
		ResetTransformsForAnimation();
		
		// Devices without a touchscreen get wording about pressing rather than tapping.
		if(!AVApplication.HasTouchscreen())
		{
			TapToPlayLabel.text = "PRESS SCREEN TO PLAY!";
		}
	}
	
	private void OnLogoClick(object sender, System.EventArgs e)
	{
		// Reset before Play restarts the wobble from the beginning even if it is already running.
		wobbleTween.enabled = true;
		wobbleTween.Reset();
		wobbleTween.Play( true );
	}
		
	/// <summary>
	/// Shared by ScreenButton and PlayButton; Show decides which of the two is active.
	/// </summary>
	private void ScreenOnClick(object sender, System.EventArgs e)
	{
        if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "Play", "Button");
			Flurry.TrackEvent("PlayGame", "Main Menu", "Location");

			// Stop the elements from showing whilst the game is starting
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.PlayGame(); }));
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
        }
	}
	
	private void StoreButtonOnClick(object sender, System.EventArgs e)
	{
        if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "Store", "Button");
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.DisplayStoreMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
	
	private void OptionsButtonOnClick(object sender, System.EventArgs e)
	{
        if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "Options", "Button");
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.DisplayOptionsMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
	
	private void MoreCoinsButtonOnClick(object sender, System.EventArgs e)
	{
        if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "Costumes", "Button");
			Flurry.TrackEvent("OpenCostumes", "Main Menu", "Location");
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.DisplayCostumePanel(); }));
			AudioManager.PlayMenuForward();
        }
	}
    
    private void MissionsButtonOnClick(object sender, System.EventArgs e)
	{
        if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "Missions", "Button");
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.DisplayMissionsMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
    
    private void DailyTaskButtonOnClick(object sender, System.EventArgs e)
	{
        if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "Daily Task", "Button");
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.DisplayDailyTaskMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
	
	private void Xmas12DaysButtonOnClick(object sender, System.EventArgs e)
	{
		if(m_Animating == false)
        {
            Flurry.TrackEvent("MainMenuNav", "12 Days Xmas", "Button");
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.DisplayXmas12DaysMenu(); }));
			AudioManager.PlayMenuForward();
        }
	}
		
	public override void Show()
	{
		base.Show();
		
		StartCoroutine(AnimatedShow());

        // Update uses the same check, so advert placement and button lifting happen on the same
        // devices.
        if( AVUtility.IsIOSDeviceGash() == false )
        {
    		// Re-show the advert
    		AVAdwhirlManager.Instance.ShowAdvertAtBase();
        }
		
		AchievementData.SendAchievementsToGameCenter();
		
		NGUITools.SetActive(StoreAlert.gameObject, false);
		
		// The Christmas button is always deactivated here, although its countdown label is still
		// updated below.
		NGUITools.SetActive(Xmas12DaysButtonHandler.gameObject, false);
		
		// In the web-portal build, the dedicated PlayButton replaces tapping the screen.
		// Otherwise, PlayButton is hidden and the screen button and label are kept.
		if (GameConstants.CompileForPridaraWebPortal)
		{
			NGUITools.SetActive(ScreenButton.gameObject, false);
			NGUITools.SetActive(TapToPlayLabel.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(PlayButton.gameObject, false);
		}
		
		// The null checks let these optional sprites stay unassigned in the scene.
		if(MissionAlert != null )
		{
			if(PlayerData.ShowingNewMissionTag == true)
			{
				NGUITools.SetActive(MissionAlert.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(MissionAlert.gameObject, false);
			}
		}
		
		if(DailyTaskAlert != null )
		{
			if(PlayerData.ShowingNewDailyMissionTag == true)
			{
				NGUITools.SetActive(DailyTaskAlert.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(DailyTaskAlert.gameObject, false);
			}
		}
		
		
		
		if(SubtitleSprite != null )
		{
			NGUITools.SetActive(SubtitleSprite.gameObject, false);
		}
		
		// Update the days remaining for christmas
		if(XmasDaysData.NumberDaysCompleted >= 12)
		{
			XmasDaysRemainingLabel.gameObject.SetActive(false);
			XmasPresentButtonSprite.transform.localPosition = new Vector3(0, 0.5f, 0);
		}
		else
		{
			// Example: with 5 days completed the label reads 7 and the present sprite shifts to x
			// -55 to make room. At 12 or more, the label is hidden and the sprite is centred at x
			// 0.
			XmasDaysRemainingLabel.text = (12 - XmasDaysData.NumberDaysCompleted).ToString();
			XmasDaysRemainingLabel.gameObject.SetActive(true);
			XmasPresentButtonSprite.transform.localPosition = new Vector3(-55, 0.5f, 0);
		}
	}
	
	/// <summary>
	/// Pairs with Show, which re-shows the advert.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		
		// Hide the advert
		AVAdwhirlManager.Instance.HideAdvert();
	}
	
	private void Update()
	{
        if( AVUtility.IsIOSDeviceGash() == false )
        {
    		// Skipped while hiding, so it doesn't fight AnimatedHide's tween of ButtonsParent.
    		if(IsPanelShowing() && m_Animating == false)
    		{
    			// Move the bottom set of buttons based on the height of the advert
    			float curAdHeight = AVAdwhirlManager.Instance.GetAdvertHeight();
    			// Screen pixels are scaled to a 1024-high view. Example: a 100 pixel advert on a
    			// 768 pixel screen gives about 133.3, plus -10 is 123.3. With no advert, 0 - 10 is
    			// clamped to 0.
    			curAdHeight *= 1024f/Screen.height; // Convert screen space to view space
    			Vector3 pos = new Vector3(0,System.Math.Max(curAdHeight+ADVERT_HEIGHT_OFFSET,0), 0);
    			
    			// An exact float comparison. While a tween is under way, the positions differ
    			// every frame, but MoveBottomButtons returns at once while movingButtons is set.
    			if(ButtonsParent.transform.localPosition.y != pos.y)
    			{
    				StartCoroutine(MoveBottomButtons(pos));
    			}
    		}
        }
	}
	
	/// <summary>
	/// Tweens the bottom buttons into the ad space at the bottom of the menu.
	/// </summary>
	/// <returns>
	/// The bottom buttons.
	/// </returns>
	/// <param name='pos'>
	/// Position.
	/// </param>
	private IEnumerator MoveBottomButtons(Vector3 pos)
	{
		if(movingButtons == true)
		{
			yield break;
		}
		
		movingButtons = true;
        
        // Waits the full tween time before allowing another move, so a target change mid-tween is
        // picked up on a later frame.
        AVUtility.TweenPositionEaseInOut( ButtonsParent, TWEEN_POSITION_TIME, pos );
		
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		movingButtons = false;
	}
	
	/// <summary>
	/// Animates the showing of the main Menu.
	/// </summary>
	/// <returns>
	/// The show.
	/// </returns>
	private IEnumerator AnimatedShow()
	{
		// Every show starts from the same off-screen positions that AnimatedHide ends at.
		ResetTransformsForAnimation();
				
		TweenAlpha.Begin( TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 1.0f );
        AVUtility.TweenPositionEaseInOut( TitleParentObject, TWEEN_POSITION_TIME, new Vector3( 0.0f, -250.0f, 0.0f ) );
		AVUtility.TweenPositionEaseInOut( XmasButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero );
        AVUtility.TweenPositionEaseInOut( ButtonsParent, TWEEN_POSITION_TIME, Vector3.zero );
		
		// No interstitial on the first show of the run; it appears on every later show, since the
		// counter always increments.
		if (m_NumTimesInterstitialShown > 0)
		{
			NativeXCore.showInterstitial(NativeXAdPlacement.MAINMENU);
		}
		m_NumTimesInterstitialShown++;
		
		// The show does not wait or set m_Animating, so buttons respond while the slide-in is
		// still playing.
		yield break;
	}
	
    /// <summary>
    /// Animates the hide of the main menu, then calls the finishAction for when the previous panel should be shown.
    /// </summary>
    /// <returns>
    /// The hide - which will play the animation, then call the finishAction.
    /// </returns>
    /// <param name='finishAction'>
    /// Finish action - The function that will get called after the "Hide" animation has been completed.
    /// </param>
    private IEnumerator AnimatedHide(Action finishAction)
    {
        m_Animating = true;
        
		TweenAlpha.Begin( TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 0.0f );
        // These targets match ResetTransformsForAnimation, so the next AnimatedShow continues from
        // where this hide left off.
        AVUtility.TweenPositionEaseInOut( TitleParentObject, TWEEN_POSITION_TIME, new Vector3( 0.0f, 142.0f, 0.0f ) );
		AVUtility.TweenPositionEaseInOut( ButtonsParent, TWEEN_POSITION_TIME, new Vector3( 0.0f, -240.0f, 0.0f ) );
		AVUtility.TweenPositionEaseInOut( XmasButtonParentObject, TWEEN_POSITION_TIME, new Vector3( -240.0f, 0.0f, 0.0f ) );
		
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
        // The next menu opens only after the full tween time; the flag is cleared afterwards, so
        // clicks during the callback are also ignored.
        finishAction();
        m_Animating = false;
    }
	
	/// <summary>
	/// Resets the transforms for animation.
	/// </summary>
	private void ResetTransformsForAnimation()
	{
	    // These positions must match AnimatedHide's targets, or the slide-in would start with a
	    // jump.
	    TapToPlayLabel.alpha = 0.0f;
        TitleParentObject.transform.localPosition= new Vector3( 0.0f, 142.0f, 0.0f );
        ButtonsParent.transform.localPosition = new Vector3( 0.0f, -240.0f, 0.0f );
        XmasButtonParentObject.transform.localPosition = new Vector3( -240.0f, 0.0f, 0.0f );
	}
	
    /// <summary>
    /// Called when we press the QUIT application button.
    /// </summary>
    public override void OnBackButtonPressed()
    {
        // No second dialog is opened while one is showing. When CanQuitToDesktop is false, the
        // back press does nothing.
        if(AVMsgBox.IsShowingDialog() == false) 
        {
			if(AVApplication.CanQuitToDesktop() == true)
			{
				//Save player's data
				PlayerData.SaveAll();

				// Data is saved before asking, so it is stored even if the player then confirms.
				AVMsgBox.Show("Are You Sure?", "Gran still needs you to help her!" + System.Environment.NewLine + "Are you sure you want to quit?", AVMsgBoxType.YES_NO, MsgBoxResponse);
			}
        }
    }
	
	/// <summary>
	/// Raises the message box response event.
	/// </summary>
	/// <param name='response'>
	/// Response.
	/// </param>
	private void MsgBoxResponse( AVMsgBoxResponse response )
	{
		// A NO answer, or a YES while a hide is already running, is ignored.
		if( (response == AVMsgBoxResponse.YES) && (m_Animating == false) )
        {
            StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.PopMenu(); }));
			AudioManager.PlayMenuBack();
        }
	}
	
	public override string ToString()
	{
		return string.Format( "Main Menu" );
	}
}
