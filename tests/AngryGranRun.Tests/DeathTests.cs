using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DeathTests
{
	private static readonly string SavedPrefs = Path.Combine(Path.GetTempPath(), "agr-death-tests.prefs");

	[Fact]
	public void AfterTheDeathAnimationTheLevelEndShowsAndTheResultsAreKeptAcrossStarts()
	{
		Game.Run(() =>
		{
			File.Delete(SavedPrefs);
			Host host = Game.Start(SavedPrefs);
			PlayerPrefs.SetInt("FinishedTutorial", 1);
			GameData.TileForceSpawnList.AddRange(new[] { enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.JumpGap });
			host.Run("tap ScreenButton");
			Assert.True(host.WaitUntil(() => GameData.GameState == GameState.Playing));
			host.Scene.Coins.PlaceCoins(host.Scene.Track.m_cells[2]);

			Assert.True(host.WaitUntil(() => host.Scene.Player.IsDead));
			Assert.True(host.Scene.Menus.PlayMenu.IsPanelShowing());
			host.Wait(2f);

			Assert.True(host.Scene.Menus.LevelEndMenu.IsPanelShowing());
			Assert.False(host.Scene.Menus.PlayMenu.IsPanelShowing());
			Assert.Equal(GameState.Death, GameData.GameState);
			Assert.Equal(100, PlayerData.TotalDistance);
			Assert.Equal(100, PlayerData.FurthestDistance);
			Assert.True(PlayerData.TotalCoins >= 10);
			Assert.Equal(PlayerData.TotalCoins, PlayerData.MostCoins);
			Assert.Equal(PlayerData.TotalCoins, PlayerData.Coins);
			Assert.Equal(PlayerData.Coins, GameData.CoinsToSpend);
			Assert.Equal(GameData.ScoreThisRun, PlayerData.BestScore);
		});
		Game.Run(() =>
		{
			Host host = Game.Start(SavedPrefs);
			Assert.Equal(100, PlayerData.TotalDistance);
			Assert.True(PlayerData.Coins >= 10);
			Assert.True(PlayerData.BestScore > 0f);

			// The run counted towards "Play 3 games"
			Mission.AddProgressToMissions(MissionType.PlayGame, 2f);
			Assert.Equal("Play 3 games", host.Scene.Menus.NotificationText.text);
		});
	}

	[Fact]
	public void TwoObstaclesMetAtOnceKillOnceAndTheRunIsSavedOnce() => Game.Run(() =>
	{
		Host host = Game.StartRun(enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.JumpGap);
		CellCollisionArea area = new CellCollisionArea();
		area.LengthStart = 0.4f;
		area.LengthEnd = 0.6f;
		area.LeanStart = -1f;
		area.LeanEnd = 1f;
		host.Scene.Track.m_cells[4].ContainedCollisionAreas = new List<CellCollisionArea> { area, area };

		Assert.True(host.WaitUntil(() => host.Scene.Player.IsDead));
		host.Wait(2f);

		Assert.True(host.Scene.Menus.LevelEndMenu.IsPanelShowing());
		Assert.Single(Flurry.Events, e => e.StartsWith("DeathReason"));
		Assert.Equal(GameData.DistanceThisRun, PlayerData.TotalDistance);
		Assert.Equal(GameData.CoinsCollectedOnRun, PlayerData.Coins);
	});

	[Fact]
	public void AchievementsReachedInARunAreAwardedOnceWithANotificationAndSaved() => Game.Run(() =>
	{
		Host host = Game.StartRun();
		Assert.True(host.WaitUntil(() =>
		{
			GameData.InvincibilityDistancePickup = GameData.DistanceThisRun;
			return GameData.DistanceThisRun >= 500;
		}, 120f));
		Assert.Equal("Baby Steps", host.Scene.Menus.NotificationText.text);

		GameData.TileForceSpawnList.Add(enCellType.JumpGap);
		Assert.True(host.WaitUntil(() => GameData.GameState == GameState.Death, 60f));

		Assert.Single(Flurry.Events, e => e == "AchievementEarned Title=Baby Steps");
		Assert.Equal(1, PlayerPrefs.GetInt("0xB16B00B50"));
	});
}
