using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The track: starts a run, and keeps GameConstants.MaxCells cells laid ahead of the player as she runs,
/// with their coins, chavs and power-ups. The first run is the tutorial, whose cells come in a fixed order;
/// later runs take cells at random, the harder ones only once the player has run far enough.
/// </summary>
public class csGranRun : MonoBehaviour
{
    private const int StartingRunCells = 3;
    private const float ObstacleChance = 0.5f;

    /// <summary>
    /// The cells laid now: the one the player is on ([0], where a run starts), then those ahead of her.
    /// </summary>
    public List<stCell> m_cells = new List<stCell>();

    public GameObject PowerUpPrefab;

    private GamePlayer m_Player;
    private GameCoinManager m_CoinManager;
    private ChavManager m_ChavManager;
    private int m_CellsMade = 0;

    private void Start()
    {
        m_Player = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;
        m_CoinManager = FindObjectOfType(typeof(GameCoinManager)) as GameCoinManager;
        m_ChavManager = FindObjectOfType(typeof(ChavManager)) as ChavManager;
    }

    /// <summary>
    /// Starts a run from the first cell.
    /// </summary>
    public void StartGame()
    {
        GameData.GameState = GameState.Playing;
        GameData.IsInTutorial = PlayerPrefs.GetInt("FinishedTutorial", 0) == 0;
        GameData.IsPaused = false;
        GameData.PlayerTimer = 0f;
        GameData.ChavTilesRemaining = 0;
        GameData.CalculateMultiplier();

        while (m_cells.Count > 0)
        {
            RemoveCell(m_cells[0]);
        }
        m_CellsMade = 0;
        m_cells.Add(MakeCell(enCellDir.North, Vector3.zero));

        // The player is made on the first cell, then the track is laid ahead of her.
        m_Player.CreatePlayer();
        LayCellsAhead();
    }

    private void Update()
    {
        if (GameData.GameState != GameState.Playing)
        {
            return;
        }

        GameData.ChavTimeUntilAvailable -= Time.deltaTime;
        m_Player.OnUpdate();

        // The cells the player has left are taken away
        int current = m_cells.IndexOf(GameData.PlayerCurrentCell);
        for (int i = 0; i < current; i++)
        {
            RemoveCell(m_cells[0]);
        }
        LayCellsAhead();
    }

    /// <summary>
    /// After a resurrection, the cells ahead of the player are laid again as plain running cells.
    /// </summary>
    public void CreateResurrectionCells()
    {
        int current = m_cells.IndexOf(GameData.PlayerCurrentCell);
        while (m_cells.Count > current + 1)
        {
            RemoveCell(m_cells[m_cells.Count - 1]);
        }
        m_ChavManager.DestroyAll();
        GameData.ChavTilesRemaining = 0;

        GameData.TileForceSpawnList.Clear();
        for (int i = 0; i < GameConstants.MaxCells; i++)
        {
            GameData.TileForceSpawnList.Add(enCellType.Run);
        }
        m_cells[current].Link(null);
        LayCellsAhead();
    }

    private void LayCellsAhead()
    {
        int current = System.Math.Max(m_cells.IndexOf(GameData.PlayerCurrentCell), 0);
        while (m_cells.Count - 1 - current < GameConstants.MaxCells)
        {
            stCell last = m_cells[m_cells.Count - 1];
            stCell cell = MakeCell(last.CellDirection, last.CellPosition + stCell.Step(last.CellDirection));
            last.Link(cell);
            m_cells.Add(cell);
        }
    }

    /// <summary>
    /// The next cell of the track, going on in that direction from there, with what lies on it.
    /// </summary>
    private stCell MakeCell(enCellDir direction, Vector3 position)
    {
        bool forced = true;
        bool plain = false;
        enCellType type;

        if (GameData.IsInTutorial && m_CellsMade < GameConstants.TutorialCells.Length)
        {
            type = GameConstants.TutorialCells[m_CellsMade];
        }
        else if (GameData.TileForceSpawnList.Count > 0)
        {
            // Cells asked for by name (the safe cells after a resurrection) are laid bare
            type = GameData.TileForceSpawnList[0];
            GameData.TileForceSpawnList.RemoveAt(0);
            plain = true;
        }
        else
        {
            forced = false;
            type = ChooseCellType();
        }
        m_CellsMade++;

        if (type == enCellType.CornerLeft)
        {
            direction = TurnLeft(direction);
        }
        else if (type == enCellType.CornerRight)
        {
            direction = TurnLeft(TurnLeft(TurnLeft(direction)));
        }

        stCell cell = new stCell(type, direction, position);
        cell.ForcedCellType = forced;

        if (type == enCellType.ChavBash)
        {
            m_ChavManager.PlaceChavs(cell);
        }
        else if (type == enCellType.Run && m_CellsMade > 1 && !plain)
        {
            if (Random.Range(0f, 1f) < GameConstants.CoinSpawnChance)
            {
                m_CoinManager.PlaceCoins(cell);
            }
            if (!GameData.IsInTutorial && Random.Range(0f, 1f) < GameConstants.PowerupChance && !PowerUpLaid())
            {
                PlacePowerUp(cell);
            }
        }
        return cell;
    }

    /// <summary>
    /// A cell type at random, within the distance gates: a group of chav cells now and then, a running cell after
    /// each obstacle, and the harder obstacles only once the player has run far enough.
    /// </summary>
    private enCellType ChooseCellType()
    {
        if (GameData.ChavTilesRemaining > 0)
        {
            GameData.ChavTilesRemaining--;
            if (GameData.ChavTilesRemaining == 0)
            {
                GameData.ChavTimeUntilAvailable = 10f;
            }
            return enCellType.ChavBash;
        }

        enCellType last = m_cells.Count > 0 ? m_cells[m_cells.Count - 1].CellType : enCellType.Run;
        if (m_CellsMade < StartingRunCells || last != enCellType.Run)
        {
            return enCellType.Run;
        }

        if (GameData.ChavTimeUntilAvailable <= 0f && Random.Range(0f, 1f) < GameConstants.ChavTileChance)
        {
            GameData.ChavTilesRemaining = GameConstants.ChavNumTilesToSpawn - 1;
            return enCellType.ChavBash;
        }

        if (Random.Range(0f, 1f) >= ObstacleChance)
        {
            return enCellType.Run;
        }

        int distance = GameData.DistanceThisRun;
        List<enCellType> types = new List<enCellType> { enCellType.JumpGap, enCellType.JumpObstacle };
        if (distance >= GameConstants.DistanceUntilSlideCells)
        {
            types.Add(enCellType.DuckObstacle);
            types.Add(enCellType.NonJump);
        }
        if (distance >= GameConstants.DistanceUntilCornerCells)
        {
            types.Add(enCellType.CornerLeft);
            types.Add(enCellType.CornerRight);
        }
        if (distance >= GameConstants.DistanceUntilSlideJumpCells)
        {
            types.Add(enCellType.DuckJump);
        }
        if (distance >= GameConstants.DistanceUntilLeftRightCells)
        {
            types.Add(enCellType.LedgeLeft);
            types.Add(enCellType.LedgeRight);
        }

        enCellType type = types[Random.Range(0, types.Count)];

        // Far enough on, a ledge may be followed straight away by one on the other side
        if (distance >= GameConstants.DistanceUntilHardLeftRightCells && Random.Range(0f, 1f) < GameConstants.ChanceOfHardLeftRightCell)
        {
            if (type == enCellType.LedgeLeft)
            {
                GameData.TileForceSpawnList.Add(enCellType.LedgeRight);
            }
            else if (type == enCellType.LedgeRight)
            {
                GameData.TileForceSpawnList.Add(enCellType.LedgeLeft);
            }
        }
        return type;
    }

    private static enCellDir TurnLeft(enCellDir direction)
    {
        switch (direction)
        {
            case enCellDir.North:
                return enCellDir.West;
            case enCellDir.West:
                return enCellDir.South;
            case enCellDir.South:
                return enCellDir.East;
            default:
                return enCellDir.North;
        }
    }

    private bool PowerUpLaid()
    {
        foreach (stCell cell in m_cells)
        {
            if (cell.PowerUp != null)
            {
                return true;
            }
        }
        return false;
    }

    private void PlacePowerUp(stCell cell)
    {
        PowerUpType[] kinds =
        {
            PowerUpType.SlowTime, PowerUpType.Sprint, PowerUpType.CoinMultiplier, PowerUpType.Invincibility,
            PowerUpType.Magnet, PowerUpType.DailyTaskLetter
        };

        cell.PowerUp = new stPowerUp();
        cell.PowerUp.type = kinds[Random.Range(0, kinds.Length)];
        cell.PowerUp.mesh = PoolingManager.Create(PowerUpPrefab);
        cell.PowerUp.mesh.name = "PowerUp " + cell.PowerUp.type;
        cell.PowerUp.mesh.transform.position = cell.CellPosition + new Vector3(0f, GameConstants.CoinHeight, 0f);
    }

    /// <summary>
    /// Takes a cell off the track with what is left on it; coins not picked up count as missed.
    /// </summary>
    private void RemoveCell(stCell cell)
    {
        foreach (Coin coin in cell.m_Coins)
        {
            m_CoinManager.DestroyCoin(coin, CoinDestroyReason.LEFT_BEHIND);
        }
        cell.m_Coins.Clear();

        if (cell.PowerUp != null)
        {
            PoolingManager.Recycle(cell.PowerUp.mesh);
            cell.PowerUp = null;
        }
        m_cells.Remove(cell);
    }
}
