/*
 * Serializable list of store icon textures: power-up and permanent-upgrade icons, followed by
 * character skin thumbnails. All of them are null until assigned, and the class holds no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunStoreIcons
{
	public Texture2D SlowTimeIcon					= null;
	public Texture2D SprintIcon						= null;
	public Texture2D InvincibleIcon					= null;
	public Texture2D CoinMultiplierIcon				= null;
	public Texture2D MagnetIcon						= null;
	public Texture2D TripleValueIcon				= null;
	public Texture2D DoubleJumpIcon					= null;
	public Texture2D ResurrectionIcon				= null;
	public Texture2D OrangeResurrectionIcon			= null;
	public Texture2D BoostIcon						= null;
	public Texture2D DoubleBoostIcon				= null;
	public Texture2D PermaDoubleJump				= null;
	public Texture2D PermaBoost						= null;
	public Texture2D PermaSuperBoost				= null;
	
	/// <summary>
	/// Thumbnails exist for ten characters only. There are none here for the later entries in
	/// GranRunCharacters, such as Barbarian or Snowman.
	/// </summary>
	public Texture2D GranSkinNormal					= null;
	public Texture2D GranSkinZombie					= null;
	public Texture2D GranSkinBanana					= null;
	public Texture2D GranSkinHippy					= null;
	public Texture2D GranSkinWonder					= null;
	public Texture2D GranSkinDino					= null;
	public Texture2D GranSkinPenguin				= null;
	public Texture2D GranSkinPanda					= null;
	public Texture2D GranSkinGirl					= null;
	public Texture2D GranSkinNinja					= null;
}
