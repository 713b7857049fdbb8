/*
 * Serializable inspector table of playable characters, with lookups keyed by prefab reference.
 * Each CharacterData holds a prefab, a sprite, a name, a description and a price. Most queries
 * compare the given prefab with each named slot's ObjectData in turn, and price, lock rule and
 * skin index are hard-coded per slot. Unlock flags and the selected index live in PlayerData.
 * UnlockSkinAndSelect and UpdateSkinForSelectedPrefab write PlayerData.SkinSelected and save it,
 * and GetPrefabForCurrentPlayerSkin maps that index back to a prefab.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunCharacters
{
	/// <summary>
	/// One character entry. Its Price field is not read by GetPriceForPrefab, which uses its own
	/// hard-coded values.
	/// </summary>
	[Serializable]
	public class CharacterData
	{
		public GameObject	ObjectData = null;
		public UISprite		UnlockedSprite = null;
		
		public string		Name;
		public string		Description;
		
		public int			Price = 0;
		
		public void Deactivate()
		{
			// Acts only on an object that exists and is active; a null ObjectData is skipped.
			if (ObjectData != null && ObjectData.activeSelf)
				NGUITools.SetActive(ObjectData, false);
		}
	}
	
	public CharacterData GranOriginal 		= null;
	public CharacterData GranWonder			= null;
	public CharacterData GranZombie			= null;
	public CharacterData GranHippy			= null;
	public CharacterData GranBanana			= null;
	public CharacterData GranDino			= null;
	public CharacterData GranPenguin		= null;
	public CharacterData GranPanda			= null;
	public CharacterData GranGirl			= null;
	public CharacterData GranNinja			= null;
	public CharacterData GranXmas			= null;
	public CharacterData GranBarbarian		= null;
	public CharacterData CaptainCuddles		= null;
	public CharacterData ArabPrince			= null;
	public CharacterData Snowman			= null;
	public CharacterData Gingerbreadman		= null;
	
	// THIS DOES NOT INCLUDE SpiderMan/SuperHero PowerUpProfile
	public CharacterData[] Characters		= null;
	
	// THIS SETS THE CARACTER LIST IF NOT ALREADY SET
	private void UpdateCharacterList()
	{
		// The array is rebuilt only when it is null or empty. A non-empty array assigned in the
		// inspector is kept as it is, even if its contents differ from the named slots.
		if (Characters == null || Characters.Length <= 0)
			Characters = new CharacterData[]
		{
			GranOriginal, GranWonder, GranZombie, GranHippy, GranBanana, GranDino,
			GranPenguin, GranPanda, GranGirl, GranNinja, GranXmas,GranBarbarian,
			CaptainCuddles, ArabPrince, Snowman, Gingerbreadman
		};
	}
	
	public CharacterData GetCharacterDataForPrefab(GameObject prefab)
	{
		UpdateCharacterList();
		
		// Returns the first entry whose prefab is the same object. Null entries and entries
		// without a prefab are skipped. A miss logs a warning and returns null.
		foreach (CharacterData part in Characters)
		{
			if (part != null &&
				part.ObjectData != null && 
				part.ObjectData == prefab)
			{
				return part;
			}
		}
		
		AVDebug.LogWarning("RETURNING NULL");
		return null;
	}
	
	public int GetPriceForPrefab(GameObject characterPrefab)
	{
		// The checks run in order and the first matching slot wins. Each check reads a slot's
		// ObjectData, so every named slot up to the match must be assigned. A prefab that matches
		// no slot costs 0, the same as the free slots.
		if(characterPrefab == GranOriginal.ObjectData)
			return 0;
		
		if(characterPrefab == GranWonder.ObjectData)
			return 5000;
		
		if(characterPrefab == GranZombie.ObjectData)
			return 7500;
		
		if(characterPrefab == GranHippy.ObjectData)
			return 10000;
		
		if(characterPrefab == GranBanana.ObjectData)
			return 12500;
		
		if(characterPrefab == GranDino.ObjectData)
			return 0;
		
		if(characterPrefab == GranPenguin.ObjectData)
			return 0;
		
		if(characterPrefab == GranPanda.ObjectData)
			return 15000;
		
		if(characterPrefab == GranGirl.ObjectData)
			return 17500;
		
		if(characterPrefab == GranNinja.ObjectData)
			return 20000;
		
		if(characterPrefab == GranXmas.ObjectData)
			return 0;
		
		if(characterPrefab == GranBarbarian.ObjectData)
			return 2500;
		
		if(characterPrefab == CaptainCuddles.ObjectData)
			return 25000;
		
		if(characterPrefab == ArabPrince.ObjectData)
			return 30000;
		
		if(characterPrefab == Snowman.ObjectData)
			return 0;
		
		if(characterPrefab == Gingerbreadman.ObjectData)
			return 5000;
				
		return 0;
	}
	
	public bool IsSpecialCostume(GameObject characterPrefab)
	{
		// Dino, Penguin and Snowman count as special. Every other prefab, including one that
		// matches no slot, returns false.
		if(characterPrefab == GranDino.ObjectData)
			return true;
		
		if(characterPrefab == GranPenguin.ObjectData)
			return true;
		
		if(characterPrefab == Snowman.ObjectData)
			return true;
		
		return false;
	}
	
	public bool IsSpecialXmasCostume(GameObject characterPrefab)
	{
		// Snowman is the only Xmas special, and IsSpecialCostume also counts it as special.
		if(characterPrefab == Snowman.ObjectData)
			return true;
		
		return false;
	}
	
	public void Deactivate()
	{
		// THIS SETS THE CARACTER LIST IF NOT ALREADY SET
		UpdateCharacterList();
		
		// Unlike the prefab lookup, this loop calls into each entry without a null check, so every
		// entry in the array must be assigned.
		foreach (CharacterData part in Characters)
		{
			part.Deactivate();
		}
	}
	
	/// <summary>
	/// This is the store display order, which differs from the skin-index order: Gingerbreadman
	/// comes second and GranXmas is left out. A prefab's position here is therefore not its
	/// SkinSelected value.
	/// </summary>
	public GameObject[] GetOrderedCharacters()
	{
		// LEAVE OUT Xmas SO IT DOES NOT SHOW IN STORE
		return new GameObject[]
		{
			GranOriginal.ObjectData,
			Gingerbreadman.ObjectData,
			GranWonder.ObjectData,
			GranZombie.ObjectData,
			GranHippy.ObjectData,
			GranBanana.ObjectData,
			GranPanda.ObjectData,
			GranGirl.ObjectData,
			GranNinja.ObjectData,
			GranDino.ObjectData,
			GranPenguin.ObjectData,
			GranBarbarian.ObjectData,
			CaptainCuddles.ObjectData,
			ArabPrince.ObjectData,
			Snowman.ObjectData
		};
	}
	
	public bool IsCharacterLocked(GameObject characterPrefab)
	{
		// Unlock flags are ints, and 0 means locked. GranXmas is always locked, and any prefab
		// that matches no slot is treated as locked.
		if(characterPrefab == GranOriginal.ObjectData)
			return false;
		
		if(characterPrefab == GranWonder.ObjectData)
			return PlayerData.SkinBUnlocked == 0;
		
		if(characterPrefab == GranZombie.ObjectData)
			return PlayerData.SkinCUnlocked == 0;
		
		if(characterPrefab == GranHippy.ObjectData)
			return PlayerData.SkinDUnlocked == 0;
		
		if(characterPrefab == GranBanana.ObjectData)
			return PlayerData.SkinEUnlocked == 0;
		
		if(characterPrefab == GranDino.ObjectData)
			return PlayerData.SkinFUnlocked == 0;
		
		if(characterPrefab == GranPenguin.ObjectData)
			return PlayerData.SkinGUnlocked == 0;
		
		if(characterPrefab == GranPanda.ObjectData)
			return PlayerData.SkinHUnlocked == 0;
		
		if(characterPrefab == GranGirl.ObjectData)
			return PlayerData.SkinGirlUnlocked == 0;
		
		if(characterPrefab == GranNinja.ObjectData)
			return PlayerData.SkinNinjaUnlocked == 0;
		
		if(characterPrefab == GranXmas.ObjectData)
			return true;
		
		if(characterPrefab == GranBarbarian.ObjectData)
			return PlayerData.SkinBarbarianUnlocked == 0;
		
		if(characterPrefab == CaptainCuddles.ObjectData)
			return PlayerData.SkinCaptainCuddlesUnlocked == 0;
		
		if(characterPrefab == ArabPrince.ObjectData)
			return PlayerData.SkinArabPrinceUnlocked == 0;
		
		if(characterPrefab == Snowman.ObjectData)
			return PlayerData.SkinSnowmanUnlocked == 0;
		
		if(characterPrefab == Gingerbreadman.ObjectData)
			return PlayerData.SkinGingerbreadManUnlocked == 0;
				
		return true;
	}
	
	public void UpdateSkinForSelectedPrefab(GameObject characterPrefab)
	{
		// ONLY CHANGE SELECTED SKIN IF NOT LOCKED
		if(!IsCharacterLocked(characterPrefab))
		{
			// These are separate ifs, not else-ifs, so if one prefab sat in two slots the later
			// index would win. The indices 0 to 15 must match the switch in
			// GetPrefabForCurrentPlayerSkin. For example, Barbarian writes 11, and the switch maps
			// 11 back to GranBarbarian.
			if(characterPrefab == GranOriginal.ObjectData)
				PlayerData.SkinSelected = 0;
			
			if(characterPrefab == GranWonder.ObjectData)
				PlayerData.SkinSelected = 1;
			
			if(characterPrefab == GranZombie.ObjectData)
				PlayerData.SkinSelected = 2;
			
			if(characterPrefab == GranHippy.ObjectData)
				PlayerData.SkinSelected = 3;
			
			if(characterPrefab == GranBanana.ObjectData)
				PlayerData.SkinSelected = 4;
			
			if(characterPrefab == GranDino.ObjectData)
				PlayerData.SkinSelected = 5;
			
			if(characterPrefab == GranPenguin.ObjectData)
				PlayerData.SkinSelected = 6;
			
			if(characterPrefab == GranPanda.ObjectData)
				PlayerData.SkinSelected = 7;
			
			if(characterPrefab == GranGirl.ObjectData)
				PlayerData.SkinSelected = 8;
			
			if(characterPrefab == GranNinja.ObjectData)
				PlayerData.SkinSelected = 9;
			
			if(characterPrefab == GranXmas.ObjectData)
				PlayerData.SkinSelected = 10;
			
			if(characterPrefab == GranBarbarian.ObjectData)
				PlayerData.SkinSelected = 11;
			
			if(characterPrefab == CaptainCuddles.ObjectData)
				PlayerData.SkinSelected = 12;
			
			if(characterPrefab == ArabPrince.ObjectData)
				PlayerData.SkinSelected = 13;
			
			if(characterPrefab == Snowman.ObjectData)
				PlayerData.SkinSelected = 14;
			
			if(characterPrefab == Gingerbreadman.ObjectData)
				PlayerData.SkinSelected = 15;
		}
		
		// SAVE EVEN IF LOCKED CHARACTER (DEFAULTS TO SAVED CHARACTER)
		PlayerData.SaveAll();
	}
	
	public void UnlockSkinAndSelect(GameObject characterPrefab)
	{
		// Flags are set only for the purchasable slots. Original, Dino, Penguin, Xmas and Snowman
		// get no flag here, so selecting them depends on flags that already exist, and Xmas stays
		// locked.
		if(characterPrefab == GranWonder.ObjectData)
			PlayerData.SkinBUnlocked = 1;
		
		if(characterPrefab == GranZombie.ObjectData)
			PlayerData.SkinCUnlocked = 1;
		
		if(characterPrefab == GranHippy.ObjectData)
			PlayerData.SkinDUnlocked = 1;
		
		if(characterPrefab == GranBanana.ObjectData)
			PlayerData.SkinEUnlocked = 1;
		
		if(characterPrefab == GranPanda.ObjectData)
			PlayerData.SkinHUnlocked = 1;
		
		if(characterPrefab == GranGirl.ObjectData)
			PlayerData.SkinGirlUnlocked = 1;
		
		if(characterPrefab == GranNinja.ObjectData)
			PlayerData.SkinNinjaUnlocked = 1;
		
		if(characterPrefab == GranBarbarian.ObjectData)
			PlayerData.SkinBarbarianUnlocked = 1;
		
		if(characterPrefab == CaptainCuddles.ObjectData)
			PlayerData.SkinCaptainCuddlesUnlocked = 1;
		
		if(characterPrefab == ArabPrince.ObjectData)
			PlayerData.SkinArabPrinceUnlocked = 1;
		
		if(characterPrefab == Gingerbreadman.ObjectData)
			PlayerData.SkinGingerbreadManUnlocked = 1;
		
		// Selection then goes through the lock check, which now passes for the slot just unlocked.
		// For example, Ninja sets SkinNinjaUnlocked to 1 and then SkinSelected to 9.
		UpdateSkinForSelectedPrefab(characterPrefab);
	}
	
	public GameObject GetPrefabForCurrentPlayerSkin()
	{
		// Only indices 0 to 15 map to a prefab; anything else falls to the default branch.
		switch(PlayerData.SkinSelected)
		{
			// Normal
			case 0:
			return GranOriginal.ObjectData;
			
			// WONDER 
			case 1:
			return GranWonder.ObjectData;
			
			// ZOMBIE 
			case 2:
			return GranZombie.ObjectData;
			
			// HIPPY 
			case 3:
			return GranHippy.ObjectData;
			
			// BANANNA 
			case 4:
			return GranBanana.ObjectData;
			
			// DINO
			case 5:
			return GranDino.ObjectData;
			
			// PENG
			case 6:
			return GranPenguin.ObjectData;
			
			// PANDA 
			case 7:
			return GranPanda.ObjectData;
			
			// GIRL
			case 8:
			return GranGirl.ObjectData;
			
			// NINJA
			case 9:
			return GranNinja.ObjectData;
			
			// CHRISTMAS 
			case 10:
			return GranXmas.ObjectData;
			
			// BARBARIAN 
			case 11:
			return GranBarbarian.ObjectData;
			
			// CAPTAIN CUDDLES 
			case 12:
			return CaptainCuddles.ObjectData;
			
			// ARAB PRINCE 
			case 13:
			return ArabPrince.ObjectData;
			
			// SNOWMAN
			case 14:
			return Snowman.ObjectData;
			
			// Gingerbread Man
			case 15:
			return Gingerbreadman.ObjectData;
			
			default:
			// Callers receive null for an out-of-range saved index and must handle it.
			return null;
		}		
	}
}
