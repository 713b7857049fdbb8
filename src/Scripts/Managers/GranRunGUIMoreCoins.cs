/*
 * Serializable group of styles, textures and GUI controls for the more-coins purchase screen. It
 * holds references only and has no behaviour. The four coin icons and four price labels are
 * lettered A to D, and there is a single purchase button field, A.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunGUIMoreCoins
{
	public GUIStyle StyleCoinAmountText				= null;
	public GUIStyle StyleCoinAmountShadowText		= null;
	public GUIStyle StyleCoinPriceText				= null;

	public Texture2D CoinIconA						= null;
	public Texture2D CoinIconB						= null;
	public Texture2D CoinIconC						= null;
	public Texture2D CoinIconD						= null;
	public Texture2D FacebookLike					= null;
	public Texture2D FacebookIcon					= null;
	public Texture2D TextureBuyIcon					= null;

	public GUIScrollViewControl MahPhatScrollView	= null;
	public GUIButtonControl ButtonCoinPurchaseA		= null;
	public GUIButtonControl ButtonFacebookLike		= null;
	public GUIButtonControl ButtonTwitterLike		= null;
	public GUIButtonControl ButtonRestore			= null;
	public GUILabelControl LabelCoinPriceA			= null;
	public GUILabelControl LabelCoinPriceB			= null;
	public GUILabelControl LabelCoinPriceC			= null;
	public GUILabelControl LabelCoinPriceD			= null;
}
