/*
 * Serializable set of store art: the title, the upgrade level images, and the buy, equip and
 * quantity markers. It also carries a flag recording whether the set has been built.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunStoreTextures
{
	public SmartTexture2D	StoreTitleTexture						= null;
	public Texture2D[]		UpgradeLevelTextures					= null;
	public SmartTexture2D	UpgradeTextButtonTexture				= null;
	public SmartTexture2D	UpgradeMoneyIconTexture					= null;
	public SmartTexture2D	FullyUpgradedTexture					= null;
	public SmartTexture2D	BuyTextButtonTexture					= null;
	public SmartTexture2D	QuantityTexture							= null;
	public SmartTexture2D	StoreEquippedTexture					= null;
	public SmartTexture2D	StoreEquipTexture						= null;
	public SmartTexture2D	StoreGoToPackTexture					= null;

	/// <summary>
	/// A plain flag that starts false; nothing in this class sets it.
	/// </summary>
	public bool				Constructed								= false;
}
