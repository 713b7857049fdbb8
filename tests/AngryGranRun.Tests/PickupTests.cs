using UnityEngine;
using Xunit;

/// <summary>The power-ups, each picked up in the middle of a straight run.</summary>
public class PickupTests
{
	private static Host RunOnto(PowerUpType type, params enCellType[] after)
	{
		return RunOnto(type, 0, after);
	}

	private static Host RunOnto(PowerUpType type, int coins, params enCellType[] after)
	{
		Host host = Game.StartRun(enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run);
		GameData.CoinsCollectedOnRun = coins;
		GameData.TileForceSpawnList.AddRange(after);
		stCell cell = host.Scene.Track.m_cells[3];
		cell.PowerUp = new stPowerUp();
		cell.PowerUp.type = type;
		cell.PowerUp.mesh = PoolingManager.Create(host.Scene.Track.PowerUpPrefab);
		cell.PowerUp.mesh.transform.position = cell.CellPosition + new Vector3(0f, GameConstants.CoinHeight, 0f);

		Assert.True(host.WaitUntil(() => GameData.PlayerCurrentCell == cell && GameData.PlayerTimer > 0.55f));
		Assert.Null(cell.PowerUp);
		Assert.Equal(1, GameData.PowerupsCollected);
		return host;
	}

	[Fact]
	public void TheMagnetPullsInCoinsBesideThePlayer() => Game.Run(() =>
	{
		Host host = RunOnto(PowerUpType.Magnet, enCellType.Run, enCellType.Run);
		Assert.True(GameData.MagnetTimeRemaining > 0f);
		MeshFilter billboard = (MeshFilter)Object.FindObjectOfType(typeof(MeshFilter));
		Assert.NotNull(billboard.mesh);
		Assert.True(billboard.renderer.enabled);

		stCell next = host.Scene.Track.m_cells[host.Scene.Track.m_cells.IndexOf(GameData.PlayerCurrentCell) + 1];
		host.Scene.Coins.PlaceCoins(next);
		foreach (Coin coin in next.m_Coins)
		{
			coin.Position += new Vector3(0.3f, 0f, 0f);
		}
		host.LeaveCell();
		host.LeaveCell();

		Assert.InRange(GameData.CoinsCollectedOnRun, 10, 20);
	});

	[Theory]
	[InlineData(PowerUpType.Sprint)]
	[InlineData(PowerUpType.Invincibility)]
	public void SprintAndInvincibilityCarryThePlayerThroughObstacles(PowerUpType type) => Game.Run(() =>
	{
		Host host = RunOnto(type, enCellType.JumpGap, enCellType.DuckObstacle, enCellType.CornerLeft, enCellType.Run);

		Assert.True(host.ReachCell(enCellType.CornerLeft, 0.9f));
		Assert.False(host.Scene.Player.IsDead);
		Assert.True(type == PowerUpType.Sprint ? GameData.IsSprinting : GameData.IsInvincible);
	});

	[Fact]
	public void ABoostAddsOnlyItsOwnDistance() => Game.Run(() =>
	{
		Host host = Game.StartRun(enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run);
		GameData.IsBoosting = true;
		int start = GameData.DistanceThisRun;
		float started = Time.time;
		for (int cells = 0; cells < 4; cells++)
		{
			Assert.True(host.LeaveCell());
		}

		// 25 m a cell, and the boost's own 25 m a second, though a frame of 1/30 s covers less than a whole metre
		int boosted = (int)(25f * (Time.time - started));
		Assert.True(GameData.IsBoosting);
		Assert.InRange(GameData.DistanceThisRun - start - 100, boosted - 1, boosted);
	});

	[Fact]
	public void SlowTimeSlowsTheRun() => Game.Run(() =>
	{
		Host host = RunOnto(PowerUpType.SlowTime, enCellType.Run, enCellType.Run, enCellType.Run);
		float before = GameData.PlayerTimer;
		host.Wait(Host.FrameTime);
		float normal = GameData.PlayerTimer - before;

		host.Wait(2.5f);
		before = GameData.PlayerTimer;
		host.Wait(Host.FrameTime);

		Assert.True(GameData.TimeSlowRemaining > 0f);
		Assert.InRange(GameData.PlayerTimer - before, 0.3f * normal, 0.5f * normal);
	});

	[Fact]
	public void TheCoinMultiplierMultipliesTheRunsCoins() => Game.Run(() =>
	{
		Host host = RunOnto(PowerUpType.CoinMultiplier, 100);

		Assert.InRange(GameData.CoinsCollectedOnRun, 150, 200);
		Assert.Equal(GameData.CoinsCollectedOnRun.ToString(), host.Scene.Menus.HUDCoinsLabel.text);
	});

	[Fact]
	public void TheDailyTaskLetterIsCollected() => Game.Run(() =>
	{
		Host host = RunOnto(PowerUpType.DailyTaskLetter);

		Assert.Equal("Daily Task", host.Scene.Menus.NotificationTitle.text);
		Assert.Contains(host.Scene.Menus.NotificationText.text.Substring(0, 1), "GBTKSC");
		Assert.EndsWith("_", host.Scene.Menus.NotificationText.text);
	});
}
