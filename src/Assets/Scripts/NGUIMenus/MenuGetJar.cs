using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Panel offering the purchasable packs, and letting the player buy them.
/// </summary>
public class MenuGetJar : IMenu
{
	/// <summary>
	/// Also used as the duration of both position tweens, so the bars and the background finish
	/// together.
	/// </summary>
	private const float TWEEN_COLOR_TIME = 0.4f;
		
	private const float OfferSpacing = 150.0f;
	
	private bool m_AnimatingMenu = false;	

	public ButtonEventHandler BackButton;
	/// <summary>
	/// Buttons A to H pass purchase indices 0 to 7 in that order.
	/// </summary>
	public ButtonEventHandler OfferAButton;
    public ButtonEventHandler OfferBButton;
    public ButtonEventHandler OfferCButton;
    public ButtonEventHandler OfferDButton;
    public ButtonEventHandler OfferEButton;
    public ButtonEventHandler OfferFButton;
    public ButtonEventHandler OfferGButton;
    public ButtonEventHandler OfferHButton;

	public UILabel CurrentCoinsLabel;
	public UILabel CurrentGemsLabel;
	
	public UITiledSprite BackgroundSprite;
	public GameObject TopAnchorOffsetObject;
	public GameObject BottomAnchorOffsetObject;
	
	public GameObject OfferAOffsetObject;
	public GameObject OfferBOffsetObject;
	public GameObject OfferCOffsetObject;
	public GameObject OfferDOffsetObject;

	private void Start()
	{
    	BackButton.onTouchUpInside += BackButtonOnClick;
       	OfferAButton.onTouchUpInside += OfferAButtonOnClick;
        OfferBButton.onTouchUpInside += OfferBButtonOnClick;
        OfferCButton.onTouchUpInside += OfferCButtonOnClick;
        OfferDButton.onTouchUpInside += OfferDButtonOnClick;
        OfferEButton.onTouchUpInside += OfferEButtonOnClick;
        OfferFButton.onTouchUpInside += OfferFButtonOnClick;
        OfferGButton.onTouchUpInside += OfferGButtonOnClick;
        OfferHButton.onTouchUpInside += OfferHButtonOnClick;
	}
	
	public override void Show()
	{
		base.Show();
		
		StartCoroutine( AnimatedShow() );
		UpdateCoins();
	}
	
	public void UpdateCoins()
	{
		// N0 adds group separators and no decimals. For example, 12345 shows as "12,345" under an
		// English culture.
		CurrentCoinsLabel.text = PlayerData.Coins.ToString("N0");
		CurrentGemsLabel.text = PlayerData.Gems.ToString("N0");
	}

	private IEnumerator AnimatedShow()
	{
		// Start state: the top bar sits 100 above its rest place, the bottom bar 100 below it, and
		// the background has alpha 0. The tweens bring all three to zero offset and full white.
		TopAnchorOffsetObject.transform.localPosition    = new Vector3( 0, 100, 0 );
		BottomAnchorOffsetObject.transform.localPosition = new Vector3( 0, -100, 0 );
		BackgroundSprite.color = new Color( 255, 255, 255, 0 );
		
		TweenPosition topTween = TweenPosition.Begin( TopAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero ) ;
		topTween.method = UITweener.Method.EaseInOut;
		
		TweenPosition bottomTween = TweenPosition.Begin( BottomAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero ) ;
		bottomTween.method = UITweener.Method.EaseInOut;
		
		TweenColor backgroundColorTween = TweenColor.Begin( BackgroundSprite.gameObject, TWEEN_COLOR_TIME, Color.white ) ;
		backgroundColorTween.method = UITweener.Method.EaseInOut;
		
		// Show never sets m_AnimatingMenu, so a back press is accepted while the panel is still
		// sliding in.
		yield break;
	}
	
	/// <summary>
	/// Snaps everything back to the start state used by AnimatedShow, so the next show begins from
	/// the same place even if the panel was hidden without AnimatedHide.
	/// </summary>
	public override void Hide()
    {
		base.Hide();

		TopAnchorOffsetObject.transform.localPosition    = new Vector3( 0, 100, 0 );
		BottomAnchorOffsetObject.transform.localPosition = new Vector3( 0, -100, 0 );
		BackgroundSprite.color = new Color( 255, 255, 255, 0 );
	}

	private IEnumerator AnimatedHide()
	{
		m_AnimatingMenu = true;

		TweenPosition topTween = TweenPosition.Begin( TopAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3( 0, 100, 0 ) ) ;
		topTween.method = UITweener.Method.EaseInOut;
		
		TweenPosition bottomTween = TweenPosition.Begin( BottomAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3( 0, -100, 0 ) ) ;
		bottomTween.method = UITweener.Method.EaseInOut;
		
		TweenColor backgroundColorTween = TweenColor.Begin( BackgroundSprite.gameObject, TWEEN_COLOR_TIME, new Color( 255, 255, 255, 0 ) ) ;
		backgroundColorTween.method = UITweener.Method.EaseInOut;
		
		// Waits for the tweens to finish so the panel is out of view before the menu is popped.
		yield return new WaitForSeconds( TWEEN_COLOR_TIME );
			
        NMenuManager.Manager.PopMenu(); 
		m_AnimatingMenu = false;
	}
	
	private void BackButtonOnClick(object sender, System.EventArgs e)
	{
		// Ignored during the hide, so repeated back presses cannot pop twice.
		if( m_AnimatingMenu == false )
		{
			StartCoroutine(AnimatedHide());
			AudioManager.PlayMenuBack();
		}
	}
    
    /// <summary>
    /// Called when we press the QUIT application button.
    /// </summary>
    public override void OnBackButtonPressed()
    {
        BackButtonOnClick( null, null );
    }
	
	/// <summary>
	/// Offer As the button on click.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private void OfferAButtonOnClick(object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(0);
	}
	
    /// <summary>
    /// Offer BButton the on click.
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='e'>
    /// E.
    /// </param>
    private void OfferBButtonOnClick(object sender, System.EventArgs e)
    {
		AVGetJarManager.Instance.MakePurchase(1);
	}
	
	/// <summary>
	/// Offer CButton the on click.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private void OfferCButtonOnClick(object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(2);
	}
				
	/// <summary>
	/// Offer D Button the on click.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private void OfferDButtonOnClick(object sender, System.EventArgs e)
	{
		AVGetJarManager.Instance.MakePurchase(3);
	}

    /// <summary>
    /// Offer EButton the on click.
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='e'>
    /// E.
    /// </param>
    private void OfferEButtonOnClick(object sender, System.EventArgs e)
    {
        AVGetJarManager.Instance.MakePurchase(4);
    }

    /// <summary>
    /// Offer FButton the on click.
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='e'>
    /// E.
    /// </param>
    private void OfferFButtonOnClick(object sender, System.EventArgs e)
    {
        AVGetJarManager.Instance.MakePurchase(5);
    }

    /// <summary>
    /// Offer GButton the on click.
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='e'>
    /// E.
    /// </param>
    private void OfferGButtonOnClick(object sender, System.EventArgs e)
    {
        AVGetJarManager.Instance.MakePurchase(6);
    }

    /// <summary>
    /// Offer HButton the on click.
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='e'>
    /// E.
    /// </param>
    private void OfferHButtonOnClick(object sender, System.EventArgs e)
    {
        AVGetJarManager.Instance.MakePurchase(7);
    }
	
	public override string ToString()
	{
		return string.Format( "GetJar");
	}
}
