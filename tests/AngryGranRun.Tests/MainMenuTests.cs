using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void ShownAtStartWithItsAnimationsFinished() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Wait(1f);

		MenuMain main = host.Scene.MainMenu;
		Assert.True(main.IsPanelShowing());
		Assert.Equal(-250f, main.TitleParentObject.transform.localPosition.y, 3);
		Assert.Equal(0f, main.ButtonsParent.transform.localPosition.y, 3);
		Assert.Equal(1f, main.TapToPlayLabel.alpha, 3);
		Assert.Equal("PRESS SCREEN TO PLAY!", main.TapToPlayLabel.text);
	});

	[Theory]
	[InlineData("StoreButton", "StoreMenu")]
	[InlineData("OptionsButton", "OptionsMenu")]
	[InlineData("MissionsButton", "MissionsMenu")]
	[InlineData("DailyTaskButton", "DailyTaskMenu")]
	[InlineData("MoreCoinsButton", "CostumeMenu")]
	public void EachButtonOpensItsPanel(string button, string menu) => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Wait(1f);
		host.Run("tap " + button);
		host.Wait(0.5f);

		IMenu opened = (IMenu)typeof(NMenuManager).GetField(menu).GetValue(host.Scene.Menus);
		Assert.True(opened.IsPanelShowing());
		Assert.False(host.Scene.MainMenu.IsPanelShowing());
		Assert.Equal(-240f, host.Scene.MainMenu.ButtonsParent.transform.localPosition.y, 3);
	});

	[Fact]
	public void ScreenStartsARun() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("tap ScreenButton");
		host.Wait(0.5f);

		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.True(host.Scene.Menus.PlayMenu.IsPanelShowing());
		Assert.Equal(1, PlayerData.NumTimesPlayed);
	});

	[Fact]
	public void TheLogoWobbles() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("tap LogoButtonHandler");
		host.Wait(1f);

		Assert.Equal(1.2f, host.Scene.MainMenu.TitleSprite.transform.localScale.x, 3);
	});

	[Fact]
	public void EscapeAsksBeforeQuittingAndNoKeepsTheMenu() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("key Escape");
		Assert.Equal("Are You Sure?", host.Scene.MessageBox.TitleLabel.text);

		host.Run("tap NoButton");
		host.Wait(1f);
		Assert.False(AVMsgBox.IsShowingDialog());
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
		Assert.False(Engine.QuitRequested);

		host.Run("key Escape");
		host.Run("tap YesButton");
		host.Wait(1f);
		Assert.True(Engine.QuitRequested);
	});
}
