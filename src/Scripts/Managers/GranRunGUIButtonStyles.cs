/*
 * Serializable bundle of GUIStyle references for buttons across the menus, the game-over screen
 * and the coin store. The fields are assigned in the inspector and read by other code; the class
 * has no behaviour. Every field starts null, so a style left unset in the inspector stays null.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunGUIButtonStyles
{
	public GUIStyle FreeCoins					= null;
	public GUIStyle FacebookIcon				= null;
	public GUIStyle Facebook250Icon				= null;
	public GUIStyle TwitterIcon					= null;
	public GUIStyle Twitter250Icon				= null;
	public GUIStyle Restore						= null;
	public GUIStyle GameCenterIcon				= null;
	public GUIStyle RunAgain					= null;
	public GUIStyle UnlockCostume				= null;
	public GUIStyle Store						= null;
	public GUIStyle Home						= null;
	public GUIStyle Play						= null;
	public GUIStyle MoreCoins					= null;
	public GUIStyle Settings					= null;
	public GUIStyle Achievements				= null;
	public GUIStyle MoreCoinsBack				= null;
	public GUIStyle MoreGames					= null;
	public GUIStyle AndroidOne					= null;
	public GUIStyle AndroidTwo					= null;
	public GUIStyle IOSOne						= null;
	public GUIStyle IOSTwo						= null;
	/// <summary>
	/// There are four coin-pack tiers, with an extra large variant for gold.
	/// </summary>
	public GUIStyle MoreCoinsBronze				= null;
	public GUIStyle MoreCoinsSilver				= null;
	public GUIStyle MoreCoinsGold				= null;
	public GUIStyle MoreCoinsGoldLarge			= null;
	public GUIStyle MoreCoinsDiamond			= null;

	/// <summary>
	/// Android builds of the store, play-again and unlock-costume buttons have their own styles.
	/// </summary>
	public GUIStyle StyleStoreAndroid			= null;
	public GUIStyle StylePlayAgainAndroid		= null;
	public GUIStyle StyleUnlockCostumeAndroid	= null;
}
