using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum CostumesMenu
{
	CharacterStore
}

/// <summary>
/// Shows the NGUI menus as a stack: showing a menu hides the one under it, popping it shows that one again,
/// and popping the last one quits. Also keeps the coins display, the notifications and the in-run HUD.
/// </summary>
public class NMenuManager : IMenuManager
{
	/// <summary>
	/// An x far enough to one side to put a tab off the screen.
	/// </summary>
	public const float TabXOffscreenOffset = 640f;
	
	private const float NOTIFICATION_TIME = 3.0f;
	
	public static NMenuManager Manager;
	
	// The scene's menus
	public MenuMain MainMenu;
	public IMenu OptionsMenu;
	public MenuMoreCoins MoreCoinsMenu;
	public MenuAchievements AchievementsMenu;
	public IMenu DailyTaskMenu;
	public IMenu LevelEndMenu;
	public IMenu MissionsMenu;
	public IMenu PauseMenu;
	public IMenu PlayMenu;
	public IMenu StoreMenu;
	public MenuGetJar GetJarMenu;
	public MenuCostume CostumeMenu;
	public IMenu Xmas12DaysMenu;
	public IMenu ResurrectionMenu;
	public MenuDynamicAd DynamicAdMenu;
	public MenuFreeGemsInfoPanel FreeGemsInfoMenu;
	public BarbarianInfoPanel BarbarianInfoMenu;
	
	// Coins display
	public GameObject CoinsDisplay;
	public UILabel CoinsLabel;
	public GameObject GemsDisplay;
	public UILabel GemsLabel;
	
	// Notification
	public GameObject NotificationPanel;
	public UILabel NotificationTitle;
	public UILabel NotificationText;
	public UISprite NotificationIcon;
	
	// In-run HUD
	public UILabel HUDCoinsLabel;
	public UILabel HUDMultiplierLabel;
	public UILabel HUDResurrectionsLabel;
	public GameObject StartingConsumablesPanel;
	public GameObject ResurrectionWhiteBack;
	
	public csGranRun GranRun;
	
	private List<IMenu> m_Menus = new List<IMenu>();
	private int m_NotificationCount = 0;
	
	private void Awake()
	{
		Manager = this;
	}
	
	private void Start()
	{
		AchievementData.LoadAchievements();
		DisplayMainMenu();
	}
	
	private void Update()
	{
		// Escape is Android's back button
		if (Input.GetKeyDown(KeyCode.Escape) && m_Menus.Count > 0)
		{
			TopMenu.OnBackButtonPressed();
		}
	}
	
	private IMenu TopMenu
	{
		get { return m_Menus[m_Menus.Count - 1]; }
	}
	
	private void DisplayMenu(IMenu menu)
	{
		if (m_Menus.Count > 0)
		{
			TopMenu.Hide();
		}
		m_Menus.Add(menu);
		menu.Show();
		UpdateCoinsShown();
	}
	
	public override void PopMenu()
	{
		PopMenu(true);
	}
	
	/// <summary>
	/// Hides the top menu, and shows the one under it when showPrevious is set. Popping the last menu quits.
	/// </summary>
	public void PopMenu(bool showPrevious)
	{
		if (m_Menus.Count == 0)
		{
			return;
		}
		
		IMenu menu = TopMenu;
		m_Menus.RemoveAt(m_Menus.Count - 1);
		menu.Hide();
		
		if (m_Menus.Count == 0)
		{
			Application.Quit();
		}
		else if (showPrevious)
		{
			TopMenu.Show();
			UpdateCoinsShown();
		}
	}
	
	/// <summary>
	/// The main menu is the root of the stack: whatever was shown before goes.
	/// </summary>
	public override void DisplayMainMenu()
	{
		ClearMenus();
		DisplayMenu(MainMenu);
	}
	
	public override void DisplayOptionsMenu()
	{
		DisplayMenu(OptionsMenu);
	}
	
	public override void DisplayMoreCoinsMenu()
	{
		DisplayMenu(MoreCoinsMenu);
	}
	
	public override void DisplayAchievementsMenu()
	{
		DisplayMenu(AchievementsMenu);
	}
	
	public override void DisplayDailyTaskMenu()
	{
		DisplayMenu(DailyTaskMenu);
	}
	
	public override void DisplayLevelEndMenu()
	{
		DisplayMenu(LevelEndMenu);
	}
	
	public override void DisplayMissionsMenu()
	{
		DisplayMenu(MissionsMenu);
	}
	
	public override void DisplayPauseMenu()
	{
		DisplayMenu(PauseMenu);
	}
	
	public override void DisplayPlayMenu()
	{
		DisplayMenu(PlayMenu);
	}
	
	public override void DisplayStoreMenu()
	{
		DisplayMenu(StoreMenu);
	}
	
	public override void DisplayGetJarMenu()
	{
		DisplayMenu(GetJarMenu);
	}
	
	public void DisplayCostumePanel()
	{
		DisplayCostumePanel(CostumesMenu.CharacterStore);
	}
	
	public void DisplayCostumePanel(CostumesMenu menu)
	{
		DisplayMenu(CostumeMenu);
	}
	
	public void DisplayXmas12DaysMenu()
	{
		DisplayMenu(Xmas12DaysMenu);
	}
	
	/// <summary>
	/// Shows More Coins and takes the player to the Resources Pack.
	/// </summary>
	public void DisplayMoreCoinsWithResourcesPack()
	{
		DisplayMoreCoinsMenu();
		StartCoroutine(MoreCoinsMenu.InitBuyResourcesPack());
	}
	
	public void DisplayDynamicAd(AVHouseAd advert)
	{
		DynamicAdMenu.SetAd(advert);
		DisplayMenu(DynamicAdMenu);
	}
	
	public void DisplayFreeGemsInfoPanel()
	{
		DisplayMenu(FreeGemsInfoMenu);
	}
	
	public void DisplayBarbarianInfoPanel()
	{
		DisplayMenu(BarbarianInfoMenu);
	}
	
	private void ClearMenus()
	{
		if (m_Menus.Count > 0)
		{
			TopMenu.Hide();
		}
		m_Menus.Clear();
	}
	
	private void UpdateCoinsShown()
	{
		IMenu menu = TopMenu;
		NGUITools.SetActive(CoinsDisplay, menu.RequiresCoinsShown || menu.RequiresCoinsGemsShown);
		NGUITools.SetActive(GemsDisplay, menu.RequiresCoinsGemsShown);
		UpdateMenuCoinDisplay();
	}
	
	public void UpdateMenuCoinDisplay()
	{
		CoinsLabel.text = PlayerData.Coins.ToString("N0");
		GemsLabel.text = PlayerData.Gems.ToString("N0");
	}
	
	/// <summary>
	/// Takes the price from the player's coins when there are enough, and returns 0; else tells the player
	/// and returns how many coins are missing.
	/// </summary>
	public int CanSpendAmountAndPurchase(int price)
	{
		if (PlayerData.Coins >= price)
		{
			PlayerData.Coins -= price;
			GameData.CoinsToSpend = PlayerData.Coins;
			PlayerData.SaveAll();
			UpdateMenuCoinDisplay();
			return 0;
		}
		
		int missing = price - PlayerData.Coins;
		AVMsgBox.Show("Not Enough Coins", "You need " + missing.ToString("N0") + " more coins for that!");
		return missing;
	}
	
	/// <summary>
	/// Shows the notification panel for a few seconds.
	/// </summary>
	public void SendNotification(string title, string text, string icon)
	{
		NotificationTitle.text = title;
		NotificationText.text = text;
		NotificationIcon.spriteName = icon;
		NGUITools.SetActive(NotificationPanel, true);
		StartCoroutine(HideNotification(++m_NotificationCount));
	}
	
	private IEnumerator HideNotification(int notification)
	{
		yield return new WaitForSeconds(NOTIFICATION_TIME);
		
		// A newer notification keeps the panel up for its own time
		if (notification == m_NotificationCount)
		{
			NGUITools.SetActive(NotificationPanel, false);
		}
	}
	
	/// <summary>
	/// Leaves the menus for the Play HUD and starts a run.
	/// </summary>
	public void PlayGame()
	{
		ClearMenus();
		DisplayPlayMenu();
		NGUITools.SetActive(StartingConsumablesPanel, true);
		NGUITools.SetActive(ResurrectionWhiteBack, false);
		
		PlayerData.NumTimesPlayed++;
		GranRun.StartGame();
		
		UpdateCoinDisplay();
		UpdateMultiplierDisplay();
		OnResurrectionUsed();
	}
	
	public void UpdateCoinDisplay()
	{
		GameData.CoinHUDString = GameData.CoinsCollectedOnRun.ToString();
		HUDCoinsLabel.text = GameData.CoinHUDString;
	}
	
	public void UpdateMultiplierDisplay()
	{
		HUDMultiplierLabel.text = "x" + GameData.GetCurrentInGameMultiplier();
	}
	
	public void OnResurrectionUsed()
	{
		HUDResurrectionsLabel.text = GameData.ResurrectionHUDString;
	}
	
	public void OnHideStartingConsumables()
	{
		NGUITools.SetActive(StartingConsumablesPanel, false);
	}
	
	public void OpenResurrectionWhiteBack()
	{
		NGUITools.SetActive(ResurrectionWhiteBack, true);
	}
	
	public void CloseResurrectionWhiteBack()
	{
		NGUITools.SetActive(ResurrectionWhiteBack, false);
	}
	
	public void OpenResurrectionMenu()
	{
		DisplayMenu(ResurrectionMenu);
	}
	
	/// <summary>
	/// The run is over: the Level End menu takes the HUD's place.
	/// </summary>
	public void OnDeathMenuShow()
	{
		DisplayLevelEndMenu();
	}
}
