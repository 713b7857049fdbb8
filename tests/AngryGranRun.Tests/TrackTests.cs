using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrackTests
{
	[Fact]
	public void TheFirstRunIsTheTutorialAtAHeldSpeedWithTheCameraFollowing() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("tap ScreenButton");
		List<stCell> laid = new List<stCell>();
		host.WaitUntil(() =>
		{
			foreach (stCell cell in host.Scene.Track.m_cells)
			{
				if (!laid.Contains(cell))
				{
					laid.Add(cell);
				}
			}
			return laid.Count >= 12;
		});

		Assert.True(GameData.IsInTutorial);
		for (int i = 0; i < laid.Count; i++)
		{
			Assert.Equal(GameConstants.TutorialCells[i], laid[i].CellType);
			Assert.True(laid[i].ForcedCellType);
		}
		Assert.Equal(GameConstants.SpeedStart, GameData.PlayerRunSpeed);
		Vector3 toPlayer = host.Scene.Player.Position - host.Scene.Camera.transform.position;
		Assert.True(toPlayer.magnitude < 1.5f);
		Assert.True(toPlayer.z > 0f);
	});

	[Fact]
	public void ACornerCellTurnsTheTrack() => Game.Run(() =>
	{
		Host host = Game.StartRun(enCellType.Run, enCellType.Run, enCellType.Run, enCellType.CornerLeft, enCellType.CornerRight);
		List<stCell> cells = host.Scene.Track.m_cells;

		Assert.Equal(enCellDir.West, cells[3].CellDirection);
		Assert.Same(cells[4], cells[3].NeighbourW);
		Assert.Equal((cells[3].CellPosition + new Vector3(-6f, 0f, 0f)).ToString(), cells[4].CellPosition.ToString());
		Assert.Equal(enCellDir.North, cells[4].CellDirection);
		Assert.Equal(GameConstants.DeathTextCorner, cells[3].DeathReason);
	});

	[Fact]
	public void LaterRunsTakeRandomCellsWithinTheDistanceGates() => Game.Run(() =>
	{
		Host host = Game.StartRun();
		Dictionary<enCellType, int> firstLaidAt = new Dictionary<enCellType, int>();
		HashSet<stCell> seen = new HashSet<stCell>();
		host.WaitUntil(() =>
		{
			// Invincible all the way, so as to see the track and not the player's moves
			GameData.InvincibilityDistancePickup = GameData.DistanceThisRun;
			foreach (stCell cell in host.Scene.Track.m_cells)
			{
				if (seen.Add(cell) && !firstLaidAt.ContainsKey(cell.CellType))
				{
					firstLaidAt[cell.CellType] = GameData.DistanceThisRun;
				}
			}
			return GameData.DistanceThisRun >= 2500;
		}, 600f);

		Dictionary<enCellType, int> gates = new Dictionary<enCellType, int>
		{
			{ enCellType.DuckObstacle, GameConstants.DistanceUntilSlideCells },
			{ enCellType.NonJump, GameConstants.DistanceUntilSlideCells },
			{ enCellType.CornerLeft, GameConstants.DistanceUntilCornerCells },
			{ enCellType.CornerRight, GameConstants.DistanceUntilCornerCells },
			{ enCellType.DuckJump, GameConstants.DistanceUntilSlideJumpCells },
			{ enCellType.LedgeLeft, GameConstants.DistanceUntilLeftRightCells },
			{ enCellType.LedgeRight, GameConstants.DistanceUntilLeftRightCells }
		};
		foreach (KeyValuePair<enCellType, int> gate in gates)
		{
			Assert.True(!firstLaidAt.ContainsKey(gate.Key) || firstLaidAt[gate.Key] >= gate.Value, gate.Key + " laid too soon");
		}
		Assert.False(GameData.IsInTutorial);
		Assert.Contains(enCellType.JumpGap, firstLaidAt.Keys);
		Assert.Contains(enCellType.ChavBash, firstLaidAt.Keys);
		Assert.True(firstLaidAt.ContainsKey(enCellType.DuckObstacle) || firstLaidAt.ContainsKey(enCellType.NonJump));
		Assert.True(firstLaidAt.ContainsKey(enCellType.CornerLeft) || firstLaidAt.ContainsKey(enCellType.CornerRight));
		Assert.True(firstLaidAt.ContainsKey(enCellType.LedgeLeft) || firstLaidAt.ContainsKey(enCellType.LedgeRight));
		Assert.True(GameData.PlayerRunSpeed > GameConstants.SpeedStart);
		Assert.True(GameData.CoinsSpawned > 0);
	});
}
