using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>More Coins, on the app store, and GetJar.</summary>
public class StoreMenuTests
{
	private static readonly string SavedPrefs = Path.Combine(Path.GetTempPath(), "agr-store-tests.prefs");

	private static MenuMoreCoins.IAPButton[] Packs(MenuMoreCoins menu)
	{
		return new MenuMoreCoins.IAPButton[]
		{
			menu.GoldPack1Button, menu.GoldPack2Button, menu.GoldPack3Button, menu.GoldPack4Button, menu.GoldPack5Button,
			menu.ResourceButton, menu.GemPack1Button, menu.GemPack2Button, menu.GemPack3Button, menu.GemPack4Button
		};
	}

	[Fact]
	public void EveryPackShowsItsRewardAndBuyUntilTheStoreGivesItsPrice() => Game.Run(() =>
	{
		AppStore.SetPrice(AVInAppUnity.GoldPurchase.Name, "$9.99");
		Host host = Game.Start();
		host.Run("open MoreCoinsMenu");
		host.Wait(1f);

		foreach (MenuMoreCoins.IAPButton pack in Packs(host.Scene.MoreCoinsMenu))
		{
			Assert.Equal(pack.priceLabel.IAPID.Display, pack.ProductRewardAmountLabel.text);
			Assert.Equal(pack == host.Scene.MoreCoinsMenu.GoldPack3Button ? "$9.99" : "BUY", pack.priceLabel.label.text);
			Assert.False(pack.CountdownLabel.gameObject.activeSelf);
		}
		Assert.Equal("4,999", host.Scene.MoreCoinsMenu.GoldPack1Button.ProductRewardAmountLabel.text);
	});

	[Fact]
	public void EachPackAsksTheStoreForItsProductAndAnUnpaidAnswerChangesNothing() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("open MoreCoinsMenu");
		host.Wait(1f);

		foreach (MenuMoreCoins.IAPButton pack in Packs(host.Scene.MoreCoinsMenu))
		{
			host.Run("tap " + pack.ButtonHandler.gameObject.name);
			Assert.Equal(pack.priceLabel.IAPID.Name, AppStore.Requested[AppStore.Requested.Count - 1]);
		}
		Assert.Equal(0, PlayerData.Coins);
		Assert.Equal(0, PlayerData.Gems);
	});

	[Fact]
	public void OnASaleDayThePacksAskForThePromoProductAndShowTheCountdown() => Game.Run(() =>
	{
		SaleManager.SaleStart = DateTime.Now.AddHours(-1);
		SaleManager.SaleEnd = DateTime.Now.AddHours(2);
		Host host = Game.Start();
		host.Run("open MoreCoinsMenu");
		host.Wait(1.5f);

		MenuMoreCoins menu = host.Scene.MoreCoinsMenu;
		Assert.True(menu.GoldPack1Button.CountdownLabel.gameObject.activeSelf);
		Assert.StartsWith("01:59:", menu.GoldPack1Button.CountdownLabel.text);
		Assert.Equal("9,999", menu.GoldPack1Button.ProductRewardAmountLabel.text);

		AppStore.MarkPaid(AVInAppUnity.BronzePurchasePromo.Name);
		host.Run("tap GoldPack1Button.ButtonHandler");
		Assert.Equal(new[] { AVInAppUnity.BronzePurchasePromo.Name }, AppStore.Requested);
		Assert.Equal(9999, PlayerData.Coins);
	});

	[Fact]
	public void APaidPackAddsItsCoinsOrGemsShowsThemAndIsKeptAcrossStarts()
	{
		Game.Run(() =>
		{
			File.Delete(SavedPrefs);
			Host host = Game.Start(SavedPrefs);
			AppStore.MarkPaid(AVInAppUnity.SilverPurchase.Name);
			AppStore.MarkPaid(AVInAppUnity.GemPurchase2.Name);
			host.Run("open MoreCoinsMenu");
			host.Wait(1f);

			host.Run("tap GoldPack2Button.ButtonHandler");
			host.Run("tap GemPack2Button.ButtonHandler");

			Assert.Equal("50,000", host.Scene.Menus.CoinsLabel.text);
			Assert.Equal("150", host.Scene.Menus.GemsLabel.text);
		});
		Game.Run(() =>
		{
			Game.Start(SavedPrefs);
			Assert.Equal(50000, PlayerData.Coins);
			Assert.Equal(150, PlayerData.Gems);
		});
	}

	[Fact]
	public void TheResourcesPackIsGivenOnceAndRestoreAsksTheStoreForIt() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("open MoreCoinsMenu");
		host.Wait(1f);

		host.Run("tap RestoreButton");
		Assert.Equal(0, PlayerData.Coins);

		AppStore.MarkPaid(AVInAppUnity.DiamondPurchase.Name);
		host.Run("tap RestoreButton");
		Assert.Equal(150000, PlayerData.Coins);
		Assert.Equal(1, PlayerData.SkinGUnlocked);
		Assert.Equal(6, PlayerData.SkinSelected);
		Assert.Equal(2, PlayerData.Resurrection);

		host.Run("tap OKButton");
		host.Run("tap ResourceButton.ButtonHandler");
		Assert.Equal(150000, PlayerData.Coins);
	});

	[Fact]
	public void BackLeavesMoreCoins() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("open MoreCoinsMenu");
		host.Wait(1f);
		host.Run("tap BackButton");
		host.Wait(1f);
		Assert.False(host.Scene.MoreCoinsMenu.IsPanelShowing());
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
	});

	[Fact]
	public void GetJarShowsTheCoinsAndGemsAndAsksForEachOffer() => Game.Run(() =>
	{
		PlayerData.Coins = 1234;
		PlayerData.Gems = 5;
		Host host = Game.Start();
		host.Run("open GetJarMenu");
		Assert.Equal("1,234", host.Scene.GetJarMenu.CurrentCoinsLabel.text);
		Assert.Equal("5", host.Scene.GetJarMenu.CurrentGemsLabel.text);

		for (char offer = 'A'; offer <= 'H'; offer++)
		{
			host.Run("tap Offer" + offer + "Button");
		}
		Assert.Equal(new int[] { 0, 1, 2, 3, 4, 5, 6, 7 }, AVGetJarManager.Instance.Requested);

		host.Run("tap BackButton");
		host.Wait(1f);
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
	});
}
