/*
 * Serializable set of references for the game-over screen: the score panel, stats labels,
 * high-score marker, social share buttons, and a character picker with arrows, selection dots and
 * a padlock. It holds references only; drawing and layout are done by code that reads these
 * fields.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunGameOverGUI
{
	public Texture2D			TexturePanel				= null;
	public Texture2D			TextureScore				= null;
	public Texture2D			TextureDistance				= null;
	public Texture2D			TextureCoins				= null;
	public Texture2D			TextureMultiplier			= null;
	public Texture2D			TextureStoreCount			= null;
	public Texture2D			TextureHighScoreStar		= null;
	public Texture2D			TextureHighScoreText		= null;

	public GUIStyle				StyleDeathReasonText		= null;
	public GUIStyle				StyleScoreText				= null;
	public GUIStyle				StyleStatsText				= null;
	public GUIStyle				StyleStoreCounterText		= null;

	public GUILabelControl		LabelDeathReason			= null;
	public GUILabelControl		LabelScoreText				= null;
	public GUILabelControl		LabelDistanceText			= null;
	public GUILabelControl		LabelCoinsText				= null;
	public GUILabelControl		LabelMultiplierText			= null;
	public GUILabelControl		LabelStoreCount				= null;

	public GUITextureControl	ControlBackPanel			= null;
	public GUITextureControl	ControlScoreTitle			= null;
	public GUITextureControl	ControlStoreCount			= null;
	public GUIButtonControl		ButtonStore					= null;
	/// <summary>
	/// Rect is a value type, so these two rects always exist and stay all zeros until they are set
	/// in the inspector.
	/// </summary>
	public Rect					RectHighScoreStar;
	public Rect					RectHighScoreText;
	/// <summary>
	/// Each share button has two separate controls, a Normal one and a Coins one.
	/// </summary>
	public GUIButtonControl		ControlTwitterNormal		= null;
	public GUIButtonControl		ControlFacebookNormal		= null;
	public GUIButtonControl		ControlTwitterCoins			= null;
	public GUIButtonControl		ControlFacebookCoins		= null;

	public Texture2D TextureLeftArrow						= null;
	public Texture2D TextureRightArrow						= null;
	public Texture2D TextureCharacterDot					= null;
	public Texture2D TextureCharacterDotSelect				= null;
	public Texture2D TexturePadlock							= null;

	public GUITextureControl ControlTexLeft						= null;
	public GUITextureControl ControlTexRight					= null;

	public GUITextureControl ControlPadlock						= null;
	/// <summary>
	/// The number of dots comes from the array length set in the inspector, and the array is null
	/// until it is assigned.
	/// </summary>
	public GUITextureControl[] SelectionDots						= null;

	public GUIButtonControl ControlRunAgainButton				= null;
	public GUIButtonControl ControlUnlockCostumeButton			= null;
}
