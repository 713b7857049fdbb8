using System.Collections.Generic;
using UnityEngine;

public enum GameState
{
    Menu,
    Playing,
    Pause,
    Death
}

public enum enCellDir
{
    None,
    North,
    South,
    East,
    West
}

public enum enCellType
{
    Run,
    ChavBash,
    JumpGap,
    JumpObstacle,
    DuckJump,
    DuckObstacle,
    CornerLeft,
    CornerRight,
    LedgeLeft,
    LedgeRight,
    NonJump
}

public enum enCellTheme
{
    NewYork
}

public enum PowerUpType
{
    SlowTime,
    Sprint,
    CoinMultiplier,
    Invincibility,
    TripleValue,
    Magnet,
    DailyTaskLetter
}

/// <summary>
/// A part of the length of a cell (0 to 1, as GameData.PlayerTimer runs) and of its width (as the player leans)
/// that kills unless jumped over or ducked under where it allows that.
/// </summary>
public class CellCollisionArea
{
    public float LengthStart;
    public float LengthEnd;
    public float LeanStart;
    public float LeanEnd;
    public bool Jumpable;
    public bool Duckable;
}

/// <summary>
/// A power-up lying on a cell.
/// </summary>
public class stPowerUp
{
    public PowerUpType type;
    public GameObject mesh;
}

/// <summary>
/// One tile of the track, GameConstants.CellSpacing long: what it holds, which way it leads out and the cell
/// it leads to.
/// </summary>
public class stCell
{
    public enCellType CellType;
    public enCellDir CellDirection;
    public enCellDir CellDirectionSecondary = enCellDir.None;

    public stCell NeighbourN;
    public stCell NeighbourS;
    public stCell NeighbourE;
    public stCell NeighbourW;

    /// <summary>
    /// The centre of the cell.
    /// </summary>
    public Vector3 CellPosition;

    public List<Coin> m_Coins = new List<Coin>();
    public stPowerUp PowerUp;
    public List<CellCollisionArea> ContainedCollisionAreas;

    public string DeathReason = "UnknownCause";
    public AudioClip DeathSoundEffect;

    public bool ForcedCellType;
    public bool Visited;
    public bool RezUsedOnCell;

    public stCell(enCellType type, enCellDir direction, Vector3 position)
    {
        CellType = type;
        CellDirection = direction;
        CellPosition = position;

        switch (type)
        {
            case enCellType.DuckJump:
            case enCellType.DuckObstacle:
                DeathReason = GameConstants.DeathTextDuck;
                break;
            case enCellType.JumpObstacle:
                DeathReason = GameConstants.DeathTextJump;
                break;
            case enCellType.JumpGap:
                DeathReason = GameConstants.DeathTextGap;
                break;
            case enCellType.LedgeLeft:
            case enCellType.LedgeRight:
                DeathReason = GameConstants.DeathTextLedge;
                break;
            case enCellType.CornerLeft:
            case enCellType.CornerRight:
                DeathReason = GameConstants.DeathTextCorner;
                break;
        }
    }

    /// <summary>
    /// One cell's length in that direction.
    /// </summary>
    public static Vector3 Step(enCellDir direction)
    {
        switch (direction)
        {
            case enCellDir.North:
                return new Vector3(0f, 0f, GameConstants.CellSpacing);
            case enCellDir.South:
                return new Vector3(0f, 0f, -GameConstants.CellSpacing);
            case enCellDir.East:
                return new Vector3(GameConstants.CellSpacing, 0f, 0f);
            case enCellDir.West:
                return new Vector3(-GameConstants.CellSpacing, 0f, 0f);
            default:
                return Vector3.zero;
        }
    }

    /// <summary>
    /// Makes next the cell this one leads to.
    /// </summary>
    public void Link(stCell next)
    {
        switch (CellDirection)
        {
            case enCellDir.North:
                NeighbourN = next;
                break;
            case enCellDir.South:
                NeighbourS = next;
                break;
            case enCellDir.East:
                NeighbourE = next;
                break;
            case enCellDir.West:
                NeighbourW = next;
                break;
        }
    }
}
