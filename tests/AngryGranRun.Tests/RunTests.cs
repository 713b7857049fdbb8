using System;
using UnityEngine;
using Xunit;

/// <summary>Moves and obstacles, pickups and chavs during a run.</summary>
public class RunTests
{
	/// <summary>A swipe (up, down, left, right), a key pressed, or Z or X held while on the cell.</summary>
	private static void Make(Host host, string move)
	{
		InputManager.Swipe swipe;
		KeyCode key;
		if (move == "none")
		{
			return;
		}
		if (Enum.TryParse(move, true, out swipe))
		{
			host.Swipe(swipe);
		}
		else if (move == "Z" || move == "X")
		{
			Enum.TryParse(move, out key);
			Engine.HoldKey(key, true);
			host.LeaveCell();
			Engine.HoldKey(key, false);
		}
		else if (Enum.TryParse(move, out key))
		{
			host.Run("key " + move);
		}
	}

	private static readonly enCellType[] Straight = { enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run };

	[Theory]
	[InlineData(enCellType.JumpGap, "up", true)]
	[InlineData(enCellType.JumpGap, "UpArrow", true)]
	[InlineData(enCellType.JumpGap, "none", false)]
	[InlineData(enCellType.JumpObstacle, "up", true)]
	[InlineData(enCellType.JumpObstacle, "down", false)]
	[InlineData(enCellType.DuckObstacle, "down", true)]
	[InlineData(enCellType.DuckObstacle, "DownArrow", true)]
	[InlineData(enCellType.DuckObstacle, "up", false)]
	[InlineData(enCellType.DuckJump, "down", true)]
	[InlineData(enCellType.DuckJump, "up", true)]
	[InlineData(enCellType.DuckJump, "none", false)]
	[InlineData(enCellType.NonJump, "none", true)]
	[InlineData(enCellType.NonJump, "up", false)]
	[InlineData(enCellType.LedgeLeft, "Z", true)]
	[InlineData(enCellType.LedgeLeft, "X", false)]
	[InlineData(enCellType.LedgeRight, "X", true)]
	[InlineData(enCellType.CornerLeft, "left", true)]
	[InlineData(enCellType.CornerLeft, "LeftArrow", true)]
	[InlineData(enCellType.CornerLeft, "right", false)]
	[InlineData(enCellType.CornerRight, "right", true)]
	[InlineData(enCellType.CornerRight, "none", false)]
	public void EachObstacleKillsUnlessMetWithItsMove(enCellType obstacle, string move, bool survives) => Game.Run(() =>
	{
		Host host = Game.StartRun(enCellType.Run, enCellType.Run, enCellType.Run, obstacle, enCellType.Run);
		Assert.True(host.ReachCell(obstacle, 0.25f));

		Make(host, move);
		host.WaitUntil(() => GameData.PlayerCurrentCell.CellType != obstacle || host.Scene.Player.IsDead);

		Assert.Equal(survives, !host.Scene.Player.IsDead);
		if (!survives)
		{
			Assert.Equal(new stCell(obstacle, enCellDir.North, Vector3.zero).DeathReason, GameData.PlayerCurrentCell.DeathReason);
			Assert.Contains(Flurry.Events, e => e.StartsWith("DeathReason"));
		}
	});

	[Theory]
	[InlineData(1, 0, true)]
	[InlineData(0, 1, true)]
	[InlineData(0, 0, false)]
	public void ASecondJumpInTheAirIsADoubleJumpFromStockOrPermanent(int stock, int permanent, bool doubleJumps) => Game.Run(() =>
	{
		PlayerData.DoubleJump = stock;
		PlayerData.PermaDoubleJump = permanent;
		Host host = Game.StartRun(Straight);
		host.Wait(2f);

		float highest = 0f;
		host.Run("swipe up");
		host.Wait(0.2f);
		host.Run("swipe up");
		host.WaitUntil(() =>
		{
			highest = Math.Max(highest, host.Scene.Player.Position.y);
			return false;
		}, 1.5f);

		Assert.Equal(doubleJumps, highest > 0.35f);
		Assert.Equal(0, GameData.DoubleJumpQuantity);
	});

	[Fact]
	public void CoinsAddToTheRunAndFillTheMultiplier() => Game.Run(() =>
	{
		Host host = Game.StartRun(Straight);
		stCell cell = host.Scene.Track.m_cells[2];
		host.Scene.Coins.PlaceCoins(cell);
		GameData.MultiplierHeight = 0.95f;

		Assert.True(host.WaitUntil(() => GameData.PlayerCurrentCell == cell));
		host.LeaveCell();

		Assert.InRange(GameData.CoinsCollectedOnRun, 11, 20);
		Assert.Equal(GameData.CoinsCollectedOnRun.ToString(), host.Scene.Menus.HUDCoinsLabel.text);
		Assert.Equal(1, GameData.ScoreCoinMultiplier);
		Assert.Equal("x2", host.Scene.Menus.HUDMultiplierLabel.text);
		Assert.Equal(0, GameData.CoinsMissed);
	});

	[Fact]
	public void CoinsLeftBehindAreMissed() => Game.Run(() =>
	{
		Host host = Game.StartRun(Straight);
		stCell cell = host.Scene.Track.m_cells[3];
		host.Scene.Coins.PlaceCoins(cell);

		Assert.True(host.WaitUntil(() => GameData.PlayerCurrentCell == cell));
		Engine.HoldKey(KeyCode.X, true);
		host.LeaveCell();
		Engine.HoldKey(KeyCode.X, false);
		host.LeaveCell();

		Assert.Equal(0, GameData.CoinsCollectedOnRun);
		Assert.Equal(10, GameData.CoinsMissed);
	});

	[Fact]
	public void AChavRunIntoIsBashedForScoreAndCoins() => Game.Run(() =>
	{
		Host host = Game.StartRun(enCellType.Run, enCellType.Run, enCellType.Run, enCellType.ChavBash, enCellType.Run);
		Assert.True(host.ReachCell(enCellType.ChavBash, 0.01f));
		float score = GameData.ScoreThisRun;

		host.LeaveCell();

		Assert.Equal(1, GameData.ChavsBashedOnRun);
		Assert.Equal(1, GameData.ChavsSpawned);
		Assert.InRange(GameData.CoinsCollectedOnRun, 2, 4);
		Assert.True(GameData.ScoreThisRun - score > 50f);
		Assert.Empty(host.Scene.Chavs.Chavs);
	});

	[Fact]
	public void ScoreGrowsWithTheMultiplierAndDistanceByTheCell() => Game.Run(() =>
	{
		Host host = Game.StartRun(Straight);
		host.Wait(1f);
		float before = GameData.ScoreThisRun;
		host.Wait(Host.FrameTime);
		float once = GameData.ScoreThisRun - before;

		GameData.ScoreCoinMultiplier = 1;
		before = GameData.ScoreThisRun;
		host.Wait(Host.FrameTime);
		Assert.Equal(2f * once, GameData.ScoreThisRun - before, 1);

		int distance = GameData.DistanceThisRun;
		host.LeaveCell();
		Assert.Equal(distance + GameConstants.DistancePerTile, GameData.DistanceThisRun);
	});
}
