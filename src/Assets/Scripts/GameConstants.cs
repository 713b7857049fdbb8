/// <summary>
/// Gathers the game's fixed tuning values and texts: version, gem and coin pack sizes, camera
/// damping and distances, speeds and tilt, jump physics, cell unlock distances and chances, coin
/// layout, powerup and resurrection timings, death messages and the tutorial cell sequence. Most
/// members are C# constants, whose values are built into each place that reads them. The two build
/// flags, UpgradeMaxLevel and TutorialCells are static fields instead, and other code can reassign
/// them at run time. UsingGems returns false on every call, and VersionNumber returns the fixed
/// base version string.
/// </summary>
public class GameConstants
{
    public const string FacebookAppID = "YOUR_FACEBOOK_APP_ID";

    private const string _BaseVersionNumber = "1.8.0.0";

    public static string VersionNumber
    {
        get { return _BaseVersionNumber; }
    }

    /// <summary>
    /// These are plain static fields, not constants, so they can be changed while the game runs.
    /// They start with the first true and the second false.
    /// </summary>
    public static bool CompileForAmazonAppStore = true;
    public static bool CompileForPridaraWebPortal = false;

    public static bool UsingGems()
    {
        return false;
    }

    // Gem Pack Values
    public const int GemPack1Amount = 30;
    /// <summary>
    /// The promo amount for the first gem pack is larger than its normal amount (50 against 30).
    /// Pack sizes grow from pack 1 to pack 4 for both gems and coins.
    /// </summary>
    public const int GemPack1PromoAmount = 50;
    public const int GemPack2Amount = 150;
    public const int GemPack3Amount = 450;
    public const int GemPack4Amount = 1500;

    // Coin Pack Values
    public const int CoinPack1Amount = 4999;
    public const int CoinPack2Amount = 50000;
    public const int CoinPack3Amount = 300000;
    public const int CoinPack4Amount = 1000000;

    /// <summary>
    /// A mutable static, unlike the constants around it, so its value of 7 can be changed at run
    /// time.
    /// </summary>
    public static int UpgradeMaxLevel = 7;

    // Camera Damping
    public const float CameraStartDamping = 2.0f;

    public const float CameraEndDamping = 6.0f;

    public const float CameraNormalDistance = 0.6f;

    public const float CameraChaseDistance = 1.0f;

    public const float CameraDistanceStartDamping = 100.0f;

    public const float CameraDistanceEndDamping = 6.0f;

    public const bool CanStumble = false;

    public const float SprintSpeed = 4f;
    public const float SpeedIncrease = 0.0015f;
    /// <summary>
    /// The start speed of 0.55 lies between MinSpeed 0.4 and MaxSpeed 1.15.
    /// </summary>
    public const float SpeedStart = 0.55f;
    public const float MinSpeed = 0.4f;
    public const float MaxSpeed = 1.15f;

    public const float SensitivityLowest = 0.1f;

    public const float CellSpacing = 6f;

    public const float ScenerySpawnRate = 0.9f;
    public const float TileBaseHeightRuin = -0.1f;
    public const float TileBaseHeightBridge = 0.65f;

    public const float CoinHeight = 0.05f;

    public const float ChavAttackDistance = 0.75f;
    public const float PickupDistance = 0.1f;
    public const float PickupDistanceY = 0.15f;
    public const float CoinWidth = 0.24f;

    public const float PlayerBaseHeight = 0f;
    public const float PlayerFlyingHeight = 0.25f;
    public const float TiltRange = 0.27f;
    public const float TiltSpeed = 0.1f;
    public const float TiltSpeedIncrease = 0.1f;
    public const float MobileTiltSpeed = 0.175f;
    public const float TiltLerpSpeed = 1.5f;

    public const float PlayerJumpGravity = -22f;
    public const float PlayerJumpForce = 8f;
    public const float PlayerJumpVisualMultiplier = 0.2f;

    public const int DistancePerTile = 25;
    public const int DistanceToDisplayCounter = 250;
    public const int MaxCells = 4;

    /// <summary>
    /// The unlock distances rise from 250 to 1500. Junction and left/right cells share the 1000
    /// threshold, and ChanceOfHardLeftRightCell belongs with the hard left/right entry at 1500.
    /// </summary>
    public const int DistanceUntilSlideCells = 250;
    public const int DistanceUntilCornerCells = 500;
    public const int DistanceUntilSlideJumpCells = 750;
    public const int DistanceUntilJunctionCells = 1000;
    public const int DistanceUntilLeftRightCells = 1000;
    public const int DistanceUntilDinosaurCells = 1250;
    public const int DistanceUntilHardLeftRightCells = 1500;
    public const float ChanceOfHardLeftRightCell = 0.2f;

    public const float AnimationSpeedJump = 1f;
    public const float AnimationSpeedRun = 3.5f;
    public const float AnimationSpeedSlide = 0.7f;
    public const float AnimationSpeedAttack = 1.5f;

    public const float PowerupChance = 0.15f;
    public const float PowerupMinSpeed = 0.4f;
    public const float PowerupSpeedAdjustRateSlow = 0.8f;
    public const float PowerupSpeedAdjustRateFast = 0.3f;
    public const float PowerupMaxSpeed = 2f;
    public const float PowerupHeight = 0.3f;
    public const float ResurrectionTime = 29f;
    public const float ResurrectionTimeout = 4f;

    /// <summary>
    /// Each obstacle timer is a min/max pair with min below max: 0.425 to 0.575 for broken tiles
    /// and 0.49 to 0.51 for jump obstacles.
    /// </summary>
    public const float ObstacleBrokenTileMinTimer = 0.425f;
    public const float ObstacleBrokenTileMaxTimer = 0.575f;

    public const float ObstacleJumpMinTimer = 0.49f;
    public const float ObstacleJumpMaxTimer = 0.51f;

    public const float CoinHeightRange = 0.075f;

    public const float CoinHeightCurve = 10;
    public const float CoinHeightOffset = 0;
    public const float CoinHeightMultiplier = 0.3f;
    public const float CoinSinMultiplier = 3;

    public const float CoinNumberPerSpawn = 10f;
    public const float CoinSpawnChance = 0.25f;

    /// <summary>
    /// These two chances are integers (15), unlike the fractional chances nearby such as
    /// CoinSpawnChance 0.25, so they are on a different scale.
    /// </summary>
    public const int DoubleCoinChance = 15;
    public const int TripleCoinChance = 15;

    public const float CoinDualLaneChance = 0.35f;
    public const int CoinNumberPerLaneSpawn = 10;
    public const int CoinsSpawnedUntilDualLanes = 500;

    public const float CoinDiagonalChance = 0.8f;
    public const int CoinNumberPerDiagonalSpawn = 10;
    public const int CoinsSpawnedUntilDiagonal = 300;

    public const float GemToCoinRatio = 50f;

    public const string DeathTextDuck = "Ouch!  Migraine.  Duck next time!";

    public const string DeathTextJump = "Don't forget to jump.  Boxes hurt.";

    public const string DeathTextLedge =
        "Watch your footing!  Use the mouse to slide to the side.";

    public const string DeathTextGap =
        "Swan dive with triple bone-crunch!  (don't forget to jump at the right time...)";

    public const string DeathTextCornerJump = "Wheeeeeeeee!";

    public const string DeathTextCorner =
        "Good job your face was there to take the brunt of the impact.";

    /// <summary>
    /// A fixed order of cell types for the tutorial. It starts with two Run cells, followed by four
    /// ChavBash cells, and ends with five Run cells. Because it is a static array rather than a
    /// constant, its elements can be changed at run time.
    /// </summary>
    public static enCellType[] TutorialCells =
        {
            enCellType.Run, enCellType.Run, enCellType.ChavBash, enCellType.ChavBash,
            enCellType.ChavBash, enCellType.ChavBash, enCellType.Run, enCellType.Run, enCellType.JumpGap,
            enCellType.Run, enCellType.JumpObstacle, enCellType.Run, enCellType.DuckJump, enCellType.Run,
            enCellType.Run, enCellType.DuckObstacle, enCellType.Run, enCellType.DuckObstacle, enCellType.Run,
            enCellType.DuckJump, enCellType.Run, enCellType.Run, enCellType.Run, enCellType.CornerLeft,
            enCellType.Run, enCellType.CornerRight, enCellType.Run, enCellType.CornerLeft, enCellType.Run,
            enCellType.Run, enCellType.Run, enCellType.LedgeLeft, enCellType.LedgeLeft, enCellType.LedgeLeft,
            enCellType.Run, enCellType.LedgeRight, enCellType.LedgeRight, enCellType.LedgeRight, enCellType.Run,
            enCellType.Run, enCellType.Run, enCellType.Run, enCellType.Run
        };

    public const float CullingDistance = 10f;

    public const int ChaserAmount = 3;
    public const bool RenderChasers = false;
    public const float ChaserTime = 7.5f;

    public const int ParticleSmokeAmount = 20;

    public const float ChavTileChance = 0.2f;
    public const int ChavNumTilesToSpawn = 5;
    public const float ChavMaxWidth = 0.4f;
}
