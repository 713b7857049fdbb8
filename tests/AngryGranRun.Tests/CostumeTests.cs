using UnityEngine;
using Xunit;

public class CostumeTests
{
	private static readonly string[] Order =
	{
		"Gran", "Gingerbread Man", "Wonder Gran", "Zombie Gran", "Hippy Gran", "Banana Gran", "Panda Gran", "Girl Gran",
		"Ninja Gran", "Dino Gran", "Penguin Gran", "Barbarian Gran", "Captain Cuddles", "Arab Prince", "Snowman"
	};

	private static Host OpenCostumes()
	{
		Host host = Game.Start();
		host.Run("tap MoreCoinsButton");
		host.Wait(1f);
		return host;
	}

	private static void Move(Host host, string command, int times)
	{
		for (int i = 0; i < times; i++)
		{
			host.Run(command);
			host.Wait(0.3f);
		}
	}

	[Fact]
	public void ArrowsKeysAndSwipesGoThroughTheCostumesInOrderAndWrapRound() => Game.Run(() =>
	{
		Host host = OpenCostumes();
		MenuCostume costumes = host.Scene.CostumeMenu;
		string[] forward = { "tap RightArrowHandler", "key RightArrow", "swipe left" };
		for (int i = 1; i <= Order.Length; i++)
		{
			Move(host, forward[i % 3], 1);
			Assert.Equal(Order[i % Order.Length], costumes.NameLabel.text);
			Assert.Equal("dot-filled", costumes.SelectionDots[i % Order.Length].spriteName);
			Assert.Equal("dot-empty", costumes.SelectionDots[(i + 1) % Order.Length].spriteName);
		}

		Move(host, "tap LeftArrowHandler", 1);
		Assert.Equal("Snowman", costumes.NameLabel.text);
		Move(host, "key LeftArrow", 1);
		Move(host, "swipe right", 1);
		Assert.Equal("Captain Cuddles", costumes.NameLabel.text);
	});

	[Fact]
	public void EachCostumeShowsItsState() => Game.Run(() =>
	{
		Host host = OpenCostumes();
		MenuCostume costumes = host.Scene.CostumeMenu;
		Assert.Equal("EQUIPPED", costumes.ButtonLabel.text);
		Assert.False(costumes.PadlockSprite.gameObject.activeSelf);

		Move(host, "tap RightArrowHandler", 1);
		Assert.Equal("BUY", costumes.ButtonLabel.text);
		Assert.Equal("5,000", costumes.CoinLabel.text);
		Assert.True(costumes.PadlockSprite.gameObject.activeSelf);
		Assert.True(costumes.MoneyParent.activeSelf);

		Move(host, "tap RightArrowHandler", 8);
		Assert.Equal("Dino Gran", costumes.NameLabel.text);
		Assert.Equal("LOCKED", costumes.ButtonLabel.text);
		Assert.Contains("RESOURCES PACK", costumes.ResourcesPackLabel.text);
		Assert.False(costumes.MoneyParent.activeSelf);

		Move(host, "tap LeftArrowHandler", 10);
		Assert.Equal("Snowman", costumes.NameLabel.text);
		Assert.Contains("12 DAYS OF CHRISTMAS", costumes.ResourcesPackLabel.text);
	});

	[Fact]
	public void BuyingALockedCostumeTakesItsPriceUnlocksAndEquipsIt() => Game.Run(() =>
	{
		PlayerData.Coins = 6000;
		Host host = OpenCostumes();
		Move(host, "tap RightArrowHandler", 1);

		host.Run("tap BuyButtonHandler");

		Assert.Equal(1000, PlayerData.Coins);
		Assert.Equal(1, PlayerData.SkinGingerbreadManUnlocked);
		Assert.Equal(15, PlayerData.SkinSelected);
		Assert.Equal("EQUIPPED", host.Scene.CostumeMenu.ButtonLabel.text);
		Assert.Equal("1,000", host.Scene.Menus.CoinsLabel.text);
	});

	[Fact]
	public void WithTooFewCoinsNothingIsTakenAndThePlayerIsTold() => Game.Run(() =>
	{
		PlayerData.Coins = 100;
		Host host = OpenCostumes();
		Move(host, "tap RightArrowHandler", 1);

		host.Run("tap BuyButtonHandler");

		Assert.Equal(100, PlayerData.Coins);
		Assert.Equal(0, PlayerData.SkinGingerbreadManUnlocked);
		Assert.Equal("You need 4,900 more coins for that!", host.Scene.MessageBox.MessageLabel.text);
	});

	[Fact]
	public void AnOwnedCostumeIsEquipped() => Game.Run(() =>
	{
		PlayerData.SkinBUnlocked = 1;
		Host host = OpenCostumes();
		Move(host, "tap RightArrowHandler", 2);
		Assert.Equal("EQUIP", host.Scene.CostumeMenu.ButtonLabel.text);

		host.Run("tap BuyButtonHandler");

		Assert.Equal(1, PlayerData.SkinSelected);
		Assert.Equal("EQUIPPED", host.Scene.CostumeMenu.ButtonLabel.text);
	});

	[Fact]
	public void DinoIsSpecialAndOpensMoreCoinsOnTheResourcesPack() => Game.Run(() =>
	{
		Host host = OpenCostumes();
		Move(host, "tap RightArrowHandler", 9);

		host.Run("tap BuyButtonHandler");
		Assert.Equal("Special Costume", host.Scene.MessageBox.TitleLabel.text);
		Assert.True(host.Scene.MoreCoinsMenu.IsPanelShowing());

		host.Wait(2f);
		Assert.Equal(new[] { AVInAppUnity.DiamondPurchase.Name }, AppStore.Requested);
	});

	[Fact]
	public void SnowmanIsAChristmasCostume() => Game.Run(() =>
	{
		Host host = OpenCostumes();
		Move(host, "tap LeftArrowHandler", 1);

		host.Run("tap BuyButtonHandler");

		Assert.Equal("Special Costume", host.Scene.MessageBox.TitleLabel.text);
		Assert.False(host.Scene.MoreCoinsMenu.IsPanelShowing());
		Assert.Equal(0, PlayerData.SkinSnowmanUnlocked);
	});

	[Fact]
	public void MoreGamesOpensBox10AndBackReturnsToTheMainMenu() => Game.Run(() =>
	{
		Host host = OpenCostumes();
		host.Run("tap MoreGamesHandler");
		Assert.Equal(MenuWebBranding.Box10URL, Engine.OpenedURLs[0]);

		host.Run("tap BackButtonHandler");
		host.Wait(1f);
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
	});

	[Fact]
	public void UnlockingCostumesAwardsHenPartyFancyDressAndPartyGoer() => Game.Run(() =>
	{
		PlayerData.Coins = 100000;
		Host host = OpenCostumes();
		Move(host, "tap RightArrowHandler", 1);
		int[] awarded = { 26, 29, 29, 30 };
		for (int i = 0; i < 4; i++)
		{
			Move(host, "tap RightArrowHandler", 1);
			host.Run("tap BuyButtonHandler");
			Assert.True(AchievementData.Achievements[awarded[i]].Progress >= 1);
		}

		Assert.Equal(3, AchievementData.CompletedAchievements());
		Assert.Equal(AchievementData.Achievements[30].Title, host.Scene.Menus.NotificationText.text);
	});
}
