using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void CostumesButtonOpensTheCostumePanelAndEscapeComesBack() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("tap MoreCoinsButton");
		host.Wait(1f);
		Assert.True(host.Scene.CostumeMenu.IsPanelShowing());
		Assert.False(host.Scene.MainMenu.IsPanelShowing());
		Assert.Equal("Gran", host.Scene.CostumeMenu.NameLabel.text);

		host.Run("key Escape");
		host.Wait(1f);
		Assert.True(host.Scene.MainMenu.IsPanelShowing());
		Assert.False(host.Scene.CostumeMenu.IsPanelShowing());
		PlayerData.Coins = 500;
	});

	[Fact]
	public void FreshStartHasNoCoins() => Game.Run(() =>
	{
		Game.Start();
		Assert.Equal(0, PlayerData.Coins);
		PlayerData.Coins = 500;
	});
	[Fact]
	public void FreshStartHasNoCoins2() => Game.Run(() =>
	{
		Game.Start();
		Assert.Equal(0, PlayerData.Coins);
		PlayerData.Coins = 500;
	});
}
