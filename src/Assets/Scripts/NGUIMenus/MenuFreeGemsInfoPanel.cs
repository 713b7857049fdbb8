/*
 * Shows a panel that grows from quarter size to full size, hiding the free-gems section each time
 * it opens. Each handler plays the back sound and calls AnimatedHide, which pops the menu. The
 * get-gems handler awards 5 gems only once, guarded by a saved flag. The yes handler also opens a
 * web page after popping.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Information display panel about Getting Free gems.
/// </summary>
public class MenuFreeGemsInfoPanel : IMenu
{
    private bool m_Animating = false;
    public GameObject ScaleParent;
    public ButtonEventHandler ButtonGetFreeGems;
	public ButtonEventHandler ButtonWebWindows8No;
	public ButtonEventHandler ButtonWebWindows8Yes;
	public GameObject WebWindows8DialogParent;
	public GameObject FreeGemsParent;
	
    
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Start()
    {
        ButtonGetFreeGems.onTouchUpInside += ButtonGetFreeGemsOnClick;
		ButtonWebWindows8Yes.onTouchUpInside += OnWebWindows8YesPressed;
		ButtonWebWindows8No.onTouchUpInside += OnWebWindows8NoPressed;
    }
    
    /// <summary>
    /// Gets the free gems button on click.
    /// </summary>
    /// <param name='sender'>
    /// Event Sender.
    /// </param>
    /// <param name='e'>
    /// Event Args.
    /// </param>
    private void ButtonGetFreeGemsOnClick(object sender, System.EventArgs e)
    {
        // The saved AwardedSaveMe flag makes the reward one-time across sessions: once it is 1,
        // further presses do nothing. m_Animating blocks presses during the 0.75 second grow-in.
        if (m_Animating == false && PlayerPrefs.GetInt("AwardedSaveMe",0)==0)
        {
            PlayerPrefs.SetInt("AwardedSaveMe", 1);
			
			// Gems are added and mirrored to GemsToSpend, then saved together with the flag. For
			// example, 20 gems become 25 and GemsToSpend becomes 25.
			PlayerData.Gems += 5;
			GameData.GemsToSpend = PlayerData.Gems;
			PlayerData.SaveAll();
		        
			AudioManager.PlayMenuBack();
			StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.PopMenu(); }));
        }
    }
	
	public override void Show()
	{
		base.Show();
		FreeGemsParent.SetActive(false);
		StartCoroutine(AnimatedShow());
	}
	
	private void OnWebWindows8YesPressed(object sender, EventArgs e)
	{
		AudioManager.PlayMenuBack();
		// The page is opened after PopMenu, inside the same callback.
		StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.PopMenu(); Application.OpenURL("http://www.studio.example/mobile/angrygranrun/w8/8.1.php"); }));
	}
	
	private void OnWebWindows8NoPressed(object sender, EventArgs e)
	{
		AudioManager.PlayMenuBack();
		StartCoroutine(AnimatedHide(delegate() { NMenuManager.Manager.PopMenu(); }));
	}
    
    private IEnumerator AnimatedShow()
    {
		m_Animating = true;

		ScaleParent.transform.localScale = new Vector3( 0.25f, 0.25f, 0.25f );
		
		TweenScale scaleTween = TweenScale.Begin( ScaleParent, 0.75f, Vector3.one ) ;
		scaleTween.method = UITweener.Method.EaseInOut;
		yield return new WaitForSeconds( 0.75f );
		m_Animating = false;
    }
    
    private IEnumerator AnimatedHide(Action finishAction)
    {
        m_Animating = true;

		// The callback runs on the coroutine's first step with no delay, so m_Animating is true
		// only while finishAction executes.
		finishAction();

        m_Animating = false;

		yield break;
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
	private void BackButtonOnClick(object sender, System.EventArgs e)
	{
        // Back presses go through the reward handler, so going back grants the gems if they have
        // not been awarded yet.
        ButtonGetFreeGemsOnClick(null, null);
	}
}
