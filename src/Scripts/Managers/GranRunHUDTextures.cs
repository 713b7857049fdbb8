/*
 * Serializable holder for in-run HUD art. It holds the coin and score backs, the multiplier bar
 * layers, the boost and resurrection button styles with their screen rects, and panel backgrounds
 * in both GUITexture and SmartTexture2D form. It has no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunHUDTextures
{
	public Texture2D		HUDCoinBack							= null;
	public Texture2D		HUDMultiplierTexture				= null;
	public Texture2D		HUDMultiplierFill					= null;
	public Texture2D		HUDMultiplierGlow					= null;
	
	public Texture2D		HUDScoreTexture						= null;

	public SmartTexture2D	stChavsBashed						= null;
	public SmartTexture2D	stChavsBashedBack					= null;
	public SmartTexture2D	stDoubleJumpBack					= null;
	public SmartTexture2D	stResurrectionBack					= null;

	public GUIStyle			ButtonBoost							= null;
	public GUIStyle			ButtonSuperBoost					= null;
	public GUIStyle			ButtonSuperResurrection				= null;

	/// <summary>
	/// These rects are structs and stay all zeros until they are set.
	/// </summary>
	public Rect RectBoost;
	public Rect RectSuperBoost;
	public Rect RectSuperResurrection;

	public GUITexture ScorePanelBack 				= null;
	public GUITexture CoinPanelBack					= null;
	
	public SmartTexture2D s_TexScorePanelBack;
	public SmartTexture2D s_TexCoinPanelBack;
}
