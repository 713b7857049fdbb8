using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Achievements, the house advert, the Windows 8 dialog and the character advert.</summary>
public class PanelTests
{
	private static readonly string SavedPrefs = Path.Combine(Path.GetTempPath(), "agr-panel-tests.prefs");

	[Fact]
	public void AchievementsShowWhatIsCompleteAndTheSavedRecords() => Game.Run(() =>
	{
		PlayerPrefs.SetInt("0xB16B00B50", 1);
		PlayerData.BestScore = 12345f;
		PlayerData.MostCoins = 321;
		PlayerData.FurthestDistance = 1500;
		PlayerData.TotalCoins = 4000;
		PlayerData.TotalDistance = 9000;
		Host host = Game.Start();
		host.Run("open AchievementsMenu");

		MenuAchievements menu = host.Scene.AchievementsMenu;
		Assert.Equal(AchievementData.Achievements.Length, menu.Achievements.Length);
		Assert.Equal("achievement-icon2", menu.Achievements[0].Icon.spriteName);
		Assert.Equal("achievement-icon-disabled", menu.Achievements[1].Icon.spriteName);
		Assert.Equal("12,345", menu.BestScore.text);
		Assert.Equal("321", menu.MostCoins.text);
		Assert.Equal("1,500m", menu.FarthestDistance.text);
		Assert.Equal("4,000", menu.TotalCoins.text);
		Assert.Equal("9,000m", menu.TotalDistance.text);

		host.Wait(1f);
		host.Run("tap BackButton");
		host.Wait(1f);
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
	});

	[Fact]
	public void AHouseAdvertShowsItsPictureWithTheCloseButtonAtItsCornerAndOpensItsAddress() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("ad slot1 http://ads.example/gran");
		host.Wait(1f);

		GameObject advert = host.FindButton("Advert Texture: slot1");
		Assert.Equal(300f, advert.transform.localScale.x);
		Assert.Equal(new Vector3(150f, 125f, -2f).ToString(), host.Scene.DynamicAdMenu.CloseAdButton.transform.localPosition.ToString());
		Assert.Equal(0f, host.Scene.DynamicAdMenu.TransformParent.transform.localPosition.x, 3);

		host.Run("tap Advert Texture: slot1");
		Assert.Equal("http://ads.example/gran", Engine.OpenedURLs[0]);
		Assert.Contains("HouseAdClick Slot=slot1 URL=http://ads.example/gran", Flurry.Events);
		Assert.False(host.Scene.DynamicAdMenu.IsPanelShowing());
	});

	[Fact]
	public void CloseHidesTheHouseAdvert() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("ad slot1 http://ads.example/gran");
		host.Wait(1f);

		host.Run("tap CloseAdButton");
		host.Wait(1f);
		Assert.False(host.Scene.DynamicAdMenu.IsPanelShowing());
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
		Assert.Empty(Engine.OpenedURLs);
	});

	[Theory]
	[InlineData("ButtonWebWindows8Yes", 1)]
	[InlineData("ButtonWebWindows8No", 0)]
	public void TheWindows8DialogOpensThePageOnYesAndClosesEitherWay(string button, int pagesOpened) => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("open FreeGemsInfoPanel");
		host.Wait(1f);

		host.Run("tap " + button);

		Assert.False(host.Scene.FreeGemsInfoMenu.IsPanelShowing());
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
		Assert.Equal(pagesOpened, Engine.OpenedURLs.Count);
	});

	[Fact]
	public void TheCharacterAdvertsStoreOpensTheCostumesAndIsRememberedAcrossStarts()
	{
		Game.Run(() =>
		{
			File.Delete(SavedPrefs);
			Host host = Game.Start(SavedPrefs);
			host.Run("open BarbarianInfoPanel");
			host.Wait(1f);

			host.Run("tap ButtonStore");
			host.Wait(1f);
			Assert.False(host.Scene.BarbarianInfoMenu.IsPanelShowing());
			Assert.True(host.Scene.CostumeMenu.IsPanelShowing());
		});
		Game.Run(() =>
		{
			Game.Start(SavedPrefs);
			Assert.Equal(1, PlayerPrefs.GetInt("GingerbreadPopup"));
		});
	}

	[Fact]
	public void LaterClosesTheCharacterAdvert() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("open BarbarianInfoPanel");
		host.Run("tap ButtonLater");
		host.Wait(1f);

		Assert.False(host.Scene.BarbarianInfoMenu.IsPanelShowing());
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
		Assert.Equal(1, PlayerPrefs.GetInt("GingerbreadPopup"));
	});
}
