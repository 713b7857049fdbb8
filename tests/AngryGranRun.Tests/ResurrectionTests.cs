using UnityEngine;
using Xunit;

public class ResurrectionTests
{
	private static readonly enCellType[] TwoGaps =
	{
		enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.JumpGap,
		enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.JumpGap, enCellType.Run, enCellType.Run
	};

	/// <summary>A tap on the resurrection button's area, at the top right of the HUD.</summary>
	private const string TapOnTheButton = "tap 560 849";

	[Theory]
	[InlineData("key Space")]
	[InlineData("tap 300 500")]
	[InlineData(TapOnTheButton)]
	public void SpaceADoubleTapOrTheButtonStartTheWingsOnceTheCoolDownIsOver(string command) => Game.Run(() =>
	{
		PlayerData.Resurrection = 2;
		Host host = Game.StartRun(TwoGaps);
		host.Wait(1f);
		host.Run(command);
		host.Run(command);
		Assert.False(GameData.IsResurrectionActive);

		host.Wait(4f);
		host.Run(command);
		host.Run(command);

		Assert.True(GameData.IsResurrectionActive);
		Assert.Equal(1, GameData.ResurrectionQuantity);
		Assert.Equal(1, PlayerData.Resurrection);
		Assert.Equal("1", host.Scene.Menus.HUDResurrectionsLabel.text);
	});

	[Fact]
	public void WithNoResurrectionsInStockNothingStarts() => Game.Run(() =>
	{
		Host host = Game.StartRun(TwoGaps);
		host.Wait(5f);
		host.Run("key Space");
		Assert.False(GameData.IsResurrectionActive);
	});

	[Fact]
	public void WingsCarryThePlayerOverAnObstacleAndLeavingItUsesTheResurrection() => Game.Run(() =>
	{
		PlayerData.Resurrection = 2;
		Host host = Game.StartRun(TwoGaps);
		host.Wait(5f);

		host.Run("key Space");
		Assert.True(host.ReachCell(enCellType.JumpGap, 0.9f));
		Assert.True(host.LeaveCell());
		Assert.False(GameData.IsResurrectionActive);
		Assert.Equal(1, AchievementData.Achievements[13].Progress);
		Assert.Equal(0, AchievementData.Achievements[22].Progress);

		host.Wait(4.5f);
		host.Run("key Space");
		Assert.True(host.ReachCell(enCellType.JumpGap, 0.9f));
		Assert.True(host.LeaveCell());
		Assert.Equal(2, GameData.ResurrectionsThisRun);
		Assert.Equal(1, AchievementData.Achievements[22].Progress);
	});

	[Fact]
	public void WingsStartedAsThePlayerDiesBringHerBackOntoSafeCells() => Game.Run(() =>
	{
		PlayerData.Resurrection = 1;
		Host host = Game.StartRun(TwoGaps);
		host.Wait(5f);
		Assert.True(host.WaitUntil(() => host.Scene.Player.IsDead));

		host.Run(TapOnTheButton);
		host.Wait(1.8f);
		Assert.True(host.Scene.Menus.ResurrectionWhiteBack.activeSelf);
		host.Wait(0.5f);

		Assert.False(host.Scene.Player.IsDead);
		Assert.False(host.Scene.Menus.ResurrectionWhiteBack.activeSelf);
		Assert.False(host.Scene.Menus.LevelEndMenu.IsPanelShowing());
		Assert.All(host.Scene.Track.m_cells.GetRange(1, GameConstants.MaxCells), cell => Assert.Equal(enCellType.Run, cell.CellType));
		Assert.True(host.LeaveCell());
		Assert.True(host.LeaveCell());
		Assert.Equal(1, AchievementData.Achievements[13].Progress);
	});
}
