/*
 * Costume carousel: the selected character is shown large in the centre, with its neighbours small
 * on either side. The player cycles with the arrow buttons, arrow keys or swipes, and buys or
 * equips the centre costume. Start hooks the buttons, takes the character order and clones
 * selection dots to match it. Show resets the panels and slides them in, finds the equipped skin's
 * index, lays out the carousel without animation and subscribes to swipes; Hide unsubscribes.
 * MoveCurrentSkin is the hub: it places up to four prefabs, then either snaps them (forceStop) or
 * starts CycleCharacters, updates labels and the button state, and lights a dot. The moving
 * counter blocks a new move until a cycle ends.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuCostume : IMenu
{
	/// <summary>
	/// Side slots sit 190 units left and right of centre at height -150, and the centre character
	/// is scaled to 1.0 while its neighbours use 0.35.
	/// </summary>
	private const float CharacterSelectHeight = -150.0f;
	private const float CharacterSelectDistance = 190.0f;
	
	private const float CharacterSelectLargeSize = 1.0f;
	private const float CharacterSelectSmallSize = 0.35f;

	public GameObject	BottomButtonParent = null;
	public GameObject	PanelParent = null;
	public GameObject	MoneyParent = null;
	public ButtonEventHandler	BackButtonHandler = null;
	public ButtonEventHandler	LeftArrowHandler = null;
	public ButtonEventHandler	RightArrowHandler = null;
	public ButtonEventHandler	BuyButtonHandler = null;
	public ButtonEventHandler	MoreGamesHandler = null;
	
	private bool m_Animating = false;
	
	public UILabel NameLabel = null;
	public UILabel DescLabel = null;
	public UILabel ButtonLabel = null;
	public UILabel CoinLabel = null;
	public UILabel ResourcesPackLabel = null;
	public UISprite BuyButtonSprite = null;
	public UISprite PadlockSprite = null;
	
	public GranRunCharacters Characters = null;

	/// <summary>
	/// Carousel order; CurrentSelectedSkin indexes into it, and neighbour indices wrap through
	/// RoundSkinIndex.
	/// </summary>
	private GameObject[] OrderedCharacters;
	public int CurrentSelectedSkin = 0;
	/// <summary>
	/// Counts running CycleCharacters coroutines; MoveCurrentSkin returns at once while this is
	/// above zero, so presses during a slide are dropped.
	/// </summary>
	private int moving = 0;

	/// <summary>
	/// Keyboard and swipe input act only while this is set, that is between Show and Hide.
	/// </summary>
	private bool showing = false;
	

	/// <summary>
	/// At least one dot must be assigned here, because entry 0 is the template that
	/// InitializeSelectionDots clones.
	/// </summary>
	public List<UISprite> SelectionDots = new List<UISprite>();
	public UIGrid SelectionDotGrid = null;
	
	
	void Start()
	{
		//events
		BackButtonHandler.onTouchUpInside += new BtnEventHandle(OnBackButtonPress);
		LeftArrowHandler.onTouchUpInside += new BtnEventHandle(OnLeftArrowPress);
		RightArrowHandler.onTouchUpInside += new BtnEventHandle(OnRightArrowPress);	
		BuyButtonHandler.onTouchUpInside += new BtnEventHandle(OnBuyButtonPress);
		MoreGamesHandler.onTouchUpInside += new BtnEventHandle(OnMoreGamesPress);

		// order the characters intelligently
		OrderedCharacters = Characters.GetOrderedCharacters();
		InitializeSelectionDots();
	}
	
	private void InitializeSelectionDots()
	{
		// Create selection dots in the scene
		int dotsToMake = OrderedCharacters.Length - SelectionDots.Count;
		for (int i = 0; i < dotsToMake; ++i)
		{
			GameObject gObject = GameObject.Instantiate(SelectionDots[0].gameObject) as GameObject;
			gObject.transform.parent = SelectionDots[0].transform.parent;
			gObject.transform.localScale = SelectionDots[0].transform.localScale;
			SelectionDots.Add(gObject.GetComponent<UISprite>());
		}
		
		// Fixup GameObject names for the editor, just to be nice
		for (int i = 0; i < SelectionDots.Count; ++i)
		{
			// Indices below 10 get a leading zero: dot 3 becomes "03Dot" and dot 12 becomes
			// "12Dot".
			SelectionDots[i].gameObject.name = ((i < 10) ? "0" : string.Empty) + i + "Dot";
		}

		// Reposition the grid since they'll all be squished together at the moment
		SelectionDotGrid.transform.localPosition = new Vector3(-(SelectionDots.Count * 8.4f), -190.0f, -500.0f);
		SelectionDotGrid.Reposition();
	}

	void OnMoreGamesPress (object sender, EventArgs e)
	{
		MenuWebBranding.OpenBox10Link();
	}

	public override void Hide ()
	{
		base.Hide ();
		// Pairs with the += in Show; a Show without a Hide in between would leave two swipe
		// handlers attached.
		InputManager.Instance.TouchSwipe -= OnSwipe;
		showing = false;
	}

	public override void Show ()
	{
		base.Show();
		
		// Deactivate all existing characters... just in case
		Characters.Deactivate();
		
		//animate show
		StartCoroutine(AnimatedShow());
		// Runs after AnimatedShow has started, because StartCoroutine executes ResetUI
		// synchronously up to the first yield.
		DetectCurrentSkinForCharacterSelect();
		InputManager.Instance.TouchSwipe += new TouchSwipeEventHandler(OnSwipe);
		showing = true;
		
		if ( GameConstants.CompileForPridaraWebPortal )
		{
			MoreGamesHandler.transform.localPosition = new Vector3(-105f, 70f, -2f);
			BackButtonHandler.transform.localPosition = new Vector3(229f, 70f, -2f);
		}
	}

	void Update()
	{
		if(showing)
		{
			// In MoveCurrentSkin, left = true means the row slides left and the next character
			// (index + 1) comes to centre. The left arrow therefore passes false to select the
			// previous character.
			if(Input.GetKeyDown(KeyCode.LeftArrow))
				MoveCurrentSkin(CurrentSelectedSkin, false, false);
			if(Input.GetKeyDown(KeyCode.RightArrow))
				MoveCurrentSkin(CurrentSelectedSkin, true, false);
		}
	}
	
	void OnSwipe (object sender, InputManager.Swipe s)
	{
		if(showing)
		{
			// A left swipe drags the row left, so the right-hand neighbour moves into the centre.
			if(s == InputManager.Swipe.Left)
				MoveCurrentSkin(CurrentSelectedSkin, true, false);
			
			if(s == InputManager.Swipe.Right)
				MoveCurrentSkin(CurrentSelectedSkin, false, false);
		}
	}
	
	private void ResetUI()
	{
		BottomButtonParent.transform.localPosition = new Vector3(0f, -240f, 0f);
		PanelParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 30f, 0f);
	}
	
	public override void OnBackButtonPressed ()
	{
		OnBackButtonPress(this, null);
	}
	
	private void OnBackButtonPress(object sender, EventArgs e)
	{
		AudioManager.PlayMenuForward();
		// AnimatedHide checks m_Animating itself: a press while the panels are still sliding in
		// plays the sound but does not pop the menu.
		StartCoroutine(AnimatedHide(() =>
		{
			NMenuManager.Manager.PopMenu();
		}));
	}
	
	void OnLeftArrowPress (object sender, EventArgs e)
	{
		MoveCurrentSkin(CurrentSelectedSkin, false, false);
	}
	
	void OnRightArrowPress (object sender, EventArgs e)
	{
		MoveCurrentSkin(CurrentSelectedSkin, true, false);
	}
	
	private void OnBuyButtonPress(object sender, EventArgs e)
	{
		// CurrentSelectedSkin is updated as soon as a move starts, so this acts on the character
		// arriving at centre even while the cycle is still animating.
		GranRunCharacters.CharacterData info = Characters.GetCharacterDataForPrefab(OrderedCharacters[CurrentSelectedSkin]);
		
		if (Characters.IsCharacterLocked(info.ObjectData) == true)
		{
			if (Characters.IsSpecialCostume(info.ObjectData) == true)
			{
				if (Characters.IsSpecialXmasCostume(info.ObjectData) == true)
				{
					AVMsgBox.Show("Special Costume", "This costume is exclusive to mobile platforms!");
				}
				else
				{
					AVMsgBox.Show("Special Costume", "This costume is exclusive to mobile platforms!");
					NMenuManager.Manager.DisplayMoreCoinsWithResourcesPack();
					Flurry.TrackEvent("OpenMoreCoins", "MenuCostume", "Location", "Special Costume Click", "Reason");
				}
			}
			else 
			{
				// Only a return of 0 is treated as a completed purchase; any other value leaves
				// the costume locked and the view unchanged.
				int price = NMenuManager.Manager.CanSpendAmountAndPurchase(Characters.GetPriceForPrefab(info.ObjectData));

				if (price == 0)
				{
					Flurry.TrackEvent("CharacterBought", info.Name, "Costume", PlayerData.NumTimesPlayedBracketed, "Total Runs");
					Characters.UnlockSkinAndSelect(info.ObjectData);
					// The bought skin is now the current one, so re-detecting finds its index and
					// redraws the carousel at rest with EQUIPPED showing.
					DetectCurrentSkinForCharacterSelect();
				}
			}
		}
		else
		{
			// Equip this skin
			if (Characters.GetPrefabForCurrentPlayerSkin() != info.ObjectData)
			{
				Flurry.TrackEvent("CharacterEquip", info.Name, "Costume");
				Characters.UpdateSkinForSelectedPrefab(info.ObjectData);
				DetectCurrentSkinForCharacterSelect();
			}
		}
	}
	
	IEnumerator AnimatedShow()
	{
		// Sets the panel at TabXOffscreenOffset and the buttons 240 units below their rest points,
		// so both tweens start from offscreen.
		ResetUI();
		m_Animating = true;

		AVUtility.TweenPositionEaseInOut(PanelParent, TWEEN_POSITION_TIME, new Vector3(0f, 30f, 0f));
		AVUtility.TweenPositionEaseInOut(BottomButtonParent, TWEEN_POSITION_TIME, Vector3.zero);

		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		m_Animating = false;
	}

	IEnumerator AnimatedHide(System.Action finishAction)
	{
		// If a slide is already running, the coroutine ends at once and finishAction is never
		// called, so no pop happens.
		if(!m_Animating)
		{
			m_Animating = true;
			
			AVUtility.TweenPositionEaseInOut(PanelParent, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 30f, 0f));
			AVUtility.TweenPositionEaseInOut(BottomButtonParent, TWEEN_POSITION_TIME, new Vector3(0f, -240f, 0f));
			
			yield return new WaitForSeconds(TWEEN_POSITION_TIME);
			
			finishAction();
			m_Animating = false;
		}
	}

	/// <summary>
	/// Normal locked costume: shows the padlock, buy button and coin price, for example 1500 as
	/// "1,500".
	/// </summary>
	private void SetCostumeAsLockedNormal(int price)
	{
		NGUITools.SetActive(PadlockSprite.gameObject, true);
		NGUITools.SetActive(BuyButtonSprite.gameObject, true);
		NGUITools.SetActive(MoneyParent, true);
		NGUITools.SetActive(ResourcesPackLabel.gameObject, false);

		CoinLabel.text = price.ToString("N0");
		ButtonLabel.text = "BUY";
	}
	
	/// <summary>
	/// A special costume has no coin price, so the money display is hidden and an explanatory line
	/// is shown instead.
	/// </summary>
	private void SetCostumeAsLockedSpecial()
	{
		NGUITools.SetActive(PadlockSprite.gameObject, true);
		NGUITools.SetActive(BuyButtonSprite.gameObject, true);
		NGUITools.SetActive(ResourcesPackLabel.gameObject, true);
		MoneyParent.SetActive(false);

		ButtonLabel.text = "LOCKED";
		ResourcesPackLabel.text = "UNLOCK THIS COSTUME BY PURCHASING THE" + Environment.NewLine + "RESOURCES PACK";
	}
	
	private void SetCostumeAsLockedXmasSpecial()
	{
		NGUITools.SetActive(PadlockSprite.gameObject, true);
		NGUITools.SetActive(BuyButtonSprite.gameObject, true);
		NGUITools.SetActive(ResourcesPackLabel.gameObject, true);
		MoneyParent.SetActive(false);
		
		ButtonLabel.text = "LOCKED";
		ResourcesPackLabel.text = "UNLOCK THIS COSTUME BY COMPLETING THE" + Environment.NewLine + "12 DAYS OF CHRISTMAS";
	}
	
	/// <summary>
	/// Unlocked and already worn: hides every purchase element, and the button reads EQUIPPED.
	/// </summary>
	private void SetCostumeAsEquipped()
	{
		if (PadlockSprite != null)
		{
			NGUITools.SetActive(PadlockSprite.gameObject, false);
		}

		if (BuyButtonSprite != null)
		{
			NGUITools.SetActive(BuyButtonSprite.gameObject, false);
		}

		if (ResourcesPackLabel != null)
		{
			NGUITools.SetActive(ResourcesPackLabel.gameObject, false);
		}

		if (MoneyParent != null)
		{
			MoneyParent.SetActive(false);
		}

		if (ButtonLabel != null)
		{
			ButtonLabel.text = "EQUIPPED";
		}
	}

	/// <summary>
	/// Unlocked but not worn: the button stays visible and reads EQUIP, with no padlock or price.
	/// </summary>
	private void SetCostumeAsEquippable()
	{
		NGUITools.SetActive(PadlockSprite.gameObject, false);
		NGUITools.SetActive(BuyButtonSprite.gameObject, true);
		NGUITools.SetActive(ResourcesPackLabel.gameObject, false);
		MoneyParent.SetActive(false);

		ButtonLabel.text = "EQUIP";
	}

	public void DetectCurrentSkinForCharacterSelect()
	{
		// The equipped prefab must be in OrderedCharacters; otherwise IndexOf gives -1, which
		// MoveCurrentSkin uses without wrapping as SkinB's index.
		CurrentSelectedSkin = Array.IndexOf(OrderedCharacters, Characters.GetPrefabForCurrentPlayerSkin());
		// forceStop lays the carousel out at rest with no animation; here, left only decides which
		// side the hidden SkinD waits on.
		MoveCurrentSkin(CurrentSelectedSkin, true, true);
	}
	
	public void ForceSkinSelect(int skin)
	{
		// skin must be a valid index from 0 to Length - 1, because SkinB reads
		// OrderedCharacters[skin] without wrapping.
		CurrentSelectedSkin = skin;
		MoveCurrentSkin(CurrentSelectedSkin, true, true);
	}
	
	private void SetSelectionDotsIndex(int index)
	{
		for (int i = 0; i < SelectionDots.Count; ++i)
		{
			if (i == index)
			{
				SelectionDots[i].spriteName = "dot-filled";
			}
			else
			{
				SelectionDots[i].spriteName = "dot-empty";
			}
		}
	}

	public void UpdateCharacterSkin()
	{
		Characters.UpdateSkinForSelectedPrefab(OrderedCharacters[CurrentSelectedSkin]);
	}

	public void SetCostumeUnlocked()
	{
	}
	
	public void SetCostumePadlocked()
	{
	}
	
	private void SetCostumeLockState(int input)
	{
		if (input == 1)
			SetCostumeUnlocked();
		else
			SetCostumePadlocked();
	}
	
	/// <summary>
	/// Wraps any index into [0, Length): with 5 characters, -1 gives 4, -2 gives 3 and 6 gives 1.
	/// </summary>
	private int RoundSkinIndex(int input)
	{
		while(input < 0)
			input += OrderedCharacters.Length;
		
		while(input >= OrderedCharacters.Length)
			input -= OrderedCharacters.Length;
		
		return input;
	}
	
	private bool IsCharacterLocked(GameObject characterPrefab)
	{
		return Characters.IsCharacterLocked(characterPrefab);
	}

	/// <summary>
	/// A is left of centre, B is centre and C is right. D is the character two steps away on the
	/// incoming side, waiting at near-zero scale. With fewer than four characters, slots can share
	/// an object, and the later placement wins.
	/// </summary>
	public void MoveCurrentSkin(int skinFrom, bool left, bool forceStop)
	{	
		if(moving > 0) return;
		
		GameObject SkinA = OrderedCharacters[RoundSkinIndex(skinFrom - 1)];
		GameObject SkinB = OrderedCharacters[skinFrom];
		GameObject SkinC = OrderedCharacters[RoundSkinIndex(skinFrom + 1)];
		// Moving left, D is skinFrom + 2, parked at +190, ready to grow into the right slot once C
		// moves to centre; moving right mirrors this.
		GameObject SkinD = OrderedCharacters[RoundSkinIndex(left ? skinFrom + 2 : skinFrom - 2)];
		
		// Every character outside the four slots is switched off, so at most four prefabs are
		// visible.
		foreach(GranRunCharacters.CharacterData skinObj in Characters.Characters)
		{
			if(skinObj.ObjectData != SkinA && skinObj.ObjectData != SkinB && skinObj.ObjectData != SkinC && skinObj.ObjectData != SkinD)
				skinObj.Deactivate();
		}
		
		if(SkinA != null)
		{
			if(!SkinA.activeSelf)
				NGUITools.SetActive(SkinA, true);
			
			SetCharacterTick(SkinA);
			SkinA.transform.localPosition = new Vector3(-CharacterSelectDistance, CharacterSelectHeight, 1f);
			SkinA.transform.localScale = new Vector3(CharacterSelectSmallSize, CharacterSelectSmallSize, CharacterSelectSmallSize);
		}
		
		if(SkinB != null)
		{
			if(!SkinB.activeSelf)
				NGUITools.SetActive(SkinB, true);
			SetCharacterTick(SkinB);
			SkinB.transform.localPosition = new Vector3(0f, CharacterSelectHeight, 1f);
			SkinB.transform.localScale = new Vector3(CharacterSelectLargeSize, CharacterSelectLargeSize, CharacterSelectLargeSize);
		}
		
		if(SkinC != null)
		{
			if(!SkinC.activeSelf)
				NGUITools.SetActive(SkinC, true);
			
			SetCharacterTick(SkinC);
			SkinC.transform.localPosition = new Vector3(CharacterSelectDistance, CharacterSelectHeight, 1f);
			SkinC.transform.localScale = new Vector3(CharacterSelectSmallSize, CharacterSelectSmallSize, CharacterSelectSmallSize);
		}
		
		if(SkinD != null)
		{
			if(!SkinD.activeSelf)
				NGUITools.SetActive(SkinD, true);
			
			SetCharacterTick(SkinD);
			SkinD.transform.localPosition = new Vector3((left ? CharacterSelectDistance : -CharacterSelectDistance), CharacterSelectHeight, 1f);
			// D starts at scale 0.01, effectively invisible, in the slot it will grow into.
			SkinD.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		}
		GranRunCharacters.CharacterData newData;
		if(forceStop)
		{
			if(IsCharacterLocked(SkinB))
				SetCostumePadlocked();
			else
				SetCostumeUnlocked();
			
			newData = Characters.GetCharacterDataForPrefab(SkinB);
		}
		else
		{
			// When animating, the labels and button describe the character arriving at centre (C
			// when moving left, A when moving right), not SkinB.
			if(IsCharacterLocked(left ? SkinC : SkinA))
				SetCostumePadlocked();
			else
				SetCostumeUnlocked();
			
			newData = Characters.GetCharacterDataForPrefab(left ? SkinC : SkinA);
			
			// The index advances before the slide finishes: with 5 characters, moving left from 4
			// gives 0.
			CurrentSelectedSkin = RoundSkinIndex(left ? CurrentSelectedSkin + 1 : CurrentSelectedSkin - 1);

			// CycleCharacters increments moving before its first yield, which happens inside this
			// call, so any further move is blocked from this point.
			StartCoroutine(CycleCharacters(left, SkinA, SkinB, SkinC, SkinD));
		}
		
		NameLabel.text = newData.Name;
		DescLabel.text = newData.Description;
		
		// Button state: locked costumes split into Christmas special, other special and priced;
		// unlocked ones are either equipped or equippable.
		if (Characters.IsCharacterLocked(newData.ObjectData) == true)
		{
			if (Characters.IsSpecialCostume(newData.ObjectData) == true)
			{
				if (Characters.IsSpecialXmasCostume(newData.ObjectData) == true)
				{
					SetCostumeAsLockedXmasSpecial();
				}
				else
				{
					SetCostumeAsLockedSpecial();
				}
			}
			else 
			{
				SetCostumeAsLockedNormal(Characters.GetPriceForPrefab(newData.ObjectData));
			}
		}
		else 
		{
			if (Characters.GetPrefabForCurrentPlayerSkin() == newData.ObjectData)
			{
				SetCostumeAsEquipped();
			}
			else 
			{
				SetCostumeAsEquippable();
			}
		}
		
		SetSelectionDotsIndex(CurrentSelectedSkin);
	}

	/// <summary>
	/// Sets the tick badge on a carousel character: equipped or bought tick when unlocked, hidden
	/// when locked. It returns early with a warning if the character has no badge sprite.
	/// </summary>
	private void SetCharacterTick(GameObject skin)
	{
		GranRunCharacters.CharacterData info = Characters.GetCharacterDataForPrefab(skin);

		// Check we have an unlocked sprite? We should do, so debug warn otherwise
		UISprite unlockedSprite = info.UnlockedSprite;
		if (unlockedSprite == null)
		{
			AVDebug.LogWarning("Character not carrying unlocked sprite: " + info.Name);
			return;
		}
			
		// Is this character unlocked?
		if (Characters.IsCharacterLocked(skin) == false)
		{
			// Currently equipped?
			if (Characters.GetPrefabForCurrentPlayerSkin() == skin)
			{
				info.UnlockedSprite.spriteName = "char-equipped-tick";
			}
			else
			{
				info.UnlockedSprite.spriteName = "char-bought-tick";
			}
			NGUITools.SetActive(info.UnlockedSprite.gameObject, false);
			NGUITools.SetActive(info.UnlockedSprite.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(info.UnlockedSprite.gameObject, false);
		}
	}
	
	private IEnumerator CycleCharacters(bool left, GameObject skinA, GameObject skinB, GameObject skinC, GameObject skinD)
	{
		float t = 0;
		// t grows by deltaTime × 5 per frame, so a slide lasts about 0.2 seconds, or roughly 12
		// frames at 60 fps.
		float timeScale = 5;
		
		moving ++;
		while(t < 1f)
		{
			if(left)
			{
				if(skinA != null)
				{
					float scale = Mathf.Lerp(CharacterSelectSmallSize, 0.01f, t);
					skinA.transform.localScale = new Vector3(scale, scale, scale);
				}
				
				if(skinB != null)
				{
					float scale = Mathf.Lerp(CharacterSelectLargeSize, CharacterSelectSmallSize, t);
					skinB.transform.localScale = new Vector3(scale, scale, scale);
					float xpos = Mathf.Lerp(0.01f, -CharacterSelectDistance, t);
					skinB.transform.localPosition = new Vector3(xpos, CharacterSelectHeight, 1);
				}
				
				if(skinC != null)
				{
					float scale = Mathf.Lerp(CharacterSelectSmallSize, CharacterSelectLargeSize, t);
					skinC.transform.localScale = new Vector3(scale, scale, scale);
					float xpos = Mathf.Lerp(CharacterSelectDistance, 0, t);
					// The incoming centre character moves to z -100, while side characters stay at
					// z 1.
					skinC.transform.localPosition = new Vector3(xpos, CharacterSelectHeight, -100);
				}
				
				if(skinD != null)
				{
					float scale = Mathf.Lerp(0.01f, CharacterSelectSmallSize, t);
					skinD.transform.localScale = new Vector3(scale, scale, scale);
				}
			}
			else
			{
				if(skinA != null)
				{
					float scale = Mathf.Lerp(CharacterSelectSmallSize, CharacterSelectLargeSize, t);
					skinA.transform.localScale = new Vector3(scale, scale, scale);
					float xpos = Mathf.Lerp(-CharacterSelectDistance, 0, t);
					skinA.transform.localPosition = new Vector3(xpos, CharacterSelectHeight, -100);
				}
				
				if(skinB != null)
				{
					float scale = Mathf.Lerp(CharacterSelectLargeSize, CharacterSelectSmallSize, t);
					skinB.transform.localScale = new Vector3(scale, scale, scale);
					float xpos = Mathf.Lerp(0, CharacterSelectDistance, t);
					skinB.transform.localPosition = new Vector3(xpos, CharacterSelectHeight, 1);
				}
				
				if(skinC != null)
				{
					float scale = Mathf.Lerp(CharacterSelectSmallSize, 0.01f, t);
					skinC.transform.localScale = new Vector3(scale, scale, scale);
				}
				
				if(skinD != null)
				{
					float scale = Mathf.Lerp(0.01f, CharacterSelectSmallSize, t);
					skinD.transform.localScale = new Vector3(scale, scale, scale);
				}
			}
			t += Time.deltaTime * timeScale;
			yield return new WaitForEndOfFrame();
		}
		
		// The loop exits once t reaches 1 without drawing that frame, so every object is snapped
		// to its exact end pose here.
		if(left)
		{
			skinA.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			// The character leaving on the far side is shrunk and turned off; the next move
			// reactivates whatever it needs.
			NGUITools.SetActive(skinA, false);
			
			skinB.transform.localScale = new Vector3(CharacterSelectSmallSize, CharacterSelectSmallSize, CharacterSelectSmallSize);
			skinB.transform.localPosition = new Vector3(-CharacterSelectDistance, CharacterSelectHeight, 1);
			
			skinC.transform.localScale = new Vector3(CharacterSelectLargeSize, CharacterSelectLargeSize, CharacterSelectLargeSize);
			skinC.transform.localPosition = new Vector3(0, CharacterSelectHeight, -100);
			
			// D only grows; its x was already set to the side slot by MoveCurrentSkin.
			skinD.transform.localScale = new Vector3(CharacterSelectSmallSize, CharacterSelectSmallSize, CharacterSelectSmallSize);
		}
		else
		{
			skinA.transform.localScale = new Vector3(CharacterSelectLargeSize, CharacterSelectLargeSize, CharacterSelectLargeSize);
			skinA.transform.localPosition = new Vector3(0, CharacterSelectHeight, -100);
			
			skinB.transform.localScale = new Vector3(CharacterSelectSmallSize, CharacterSelectSmallSize, CharacterSelectSmallSize);
			skinB.transform.localPosition = new Vector3(CharacterSelectDistance, CharacterSelectHeight, 1);
			
			skinC.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			NGUITools.SetActive(skinC, false);
			
			skinD.transform.localScale = new Vector3(CharacterSelectSmallSize, CharacterSelectSmallSize, CharacterSelectSmallSize);
		}
		// Releases the lock in MoveCurrentSkin, so the next press can start a new move.
		moving --;
	}
	
	public override string ToString ()
	{
		return string.Format ("Costumes");
	}
}
