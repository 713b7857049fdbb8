using UnityEngine;
using Xunit;

/// <summary>The menu stack and the coins purchase that every menu rests on.</summary>
public class MenuManagerTests
{
	[Fact]
	public void ShowingAMenuHidesTheOneBelowAndPoppingShowsItAgain() => Game.Run(() =>
	{
		Host host = Game.Start();
		NMenuManager menus = host.Scene.Menus;

		menus.DisplayOptionsMenu();
		Assert.True(menus.OptionsMenu.IsPanelShowing());
		Assert.False(menus.MainMenu.IsPanelShowing());

		menus.PopMenu();
		Assert.False(menus.OptionsMenu.IsPanelShowing());
		Assert.True(menus.MainMenu.IsPanelShowing());
	});

	[Fact]
	public void PopMenuFalseShowsNothingAndPoppingTheLastMenuQuits() => Game.Run(() =>
	{
		Host host = Game.Start();
		NMenuManager menus = host.Scene.Menus;

		menus.DisplayStoreMenu();
		menus.PopMenu(false);
		Assert.False(menus.StoreMenu.IsPanelShowing());
		Assert.False(menus.MainMenu.IsPanelShowing());
		Assert.False(Engine.QuitRequested);

		menus.PopMenu();
		Assert.True(Engine.QuitRequested);
	});

	[Fact]
	public void EscapeReachesTheTopMenusBackButton() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("open GetJarMenu");

		host.Run("key Escape");
		host.Wait(1f);

		Assert.False(host.Scene.GetJarMenu.IsPanelShowing());
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
	});

	[Fact]
	public void CanSpendAmountAndPurchaseTakesThePriceWhenThereAreEnoughCoins() => Game.Run(() =>
	{
		Host host = Game.Start();
		PlayerData.Coins = 1000;
		host.Run("open StoreMenu");

		Assert.Equal(0, host.Scene.Menus.CanSpendAmountAndPurchase(600));

		Assert.Equal(400, PlayerData.Coins);
		Assert.Equal("400", host.Scene.Menus.CoinsLabel.text);
		Assert.False(AVMsgBox.IsShowingDialog());
	});

	[Fact]
	public void CanSpendAmountAndPurchaseTellsThePlayerWhatIsMissing() => Game.Run(() =>
	{
		Host host = Game.Start();
		PlayerData.Coins = 100;

		Assert.Equal(500, host.Scene.Menus.CanSpendAmountAndPurchase(600));

		Assert.Equal(100, PlayerData.Coins);
		Assert.True(AVMsgBox.IsShowingDialog());
		Assert.Equal("Not Enough Coins", host.Scene.MessageBox.TitleLabel.text);
	});

	[Fact]
	public void ANotificationShowsForAFewSeconds() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Scene.Menus.SendNotification("Title", "Text", "icon");
		Assert.True(host.Scene.Menus.NotificationPanel.activeSelf);
		Assert.Equal("icon", host.Scene.Menus.NotificationIcon.spriteName);

		host.Wait(3.5f);
		Assert.False(host.Scene.Menus.NotificationPanel.activeSelf);
	});
}
