/*
 * Holds the mutable static state of the current run and the player's loaded totals, shared by any
 * code that refers to it. The Add methods add coins, distance and score to the run and pass the
 * same amounts to Mission as progress for the matching mission types; AddCoinsToRun applies its
 * doubling before either. CalculateMultiplier rebuilds ScoreMultiplier from completed
 * achievements, and GetCurrentInGameMultiplier adds further bonuses on top, so it gives the full
 * value only after achievements are loaded. LoadSavedData copies upgrade levels, item counts,
 * coins and best score from PlayerData into the run fields.
 */
using System.Collections.Generic;

using UnityEngine;

public static class GameData
{
    public static bool AllowTilting = false;

    public static string VersionNumber = GameConstants.VersionNumber;

    public static GameState GameState;
    public static stCell PlayerCurrentCell;

    public static List<enCellType> TileForceSpawnList = new List<enCellType>();

    public static bool IsInTutorial = false;
    public static bool UsingDistanceCulling = true;

    public static int ChavTilesRemaining = 0;
    public static float ChavTimeUntilAvailable = 10f;
    public static int ChavsHit = 1;
    public static int ChavsSpawned = 0;
    public static int ChavsBashedOnRun = 0;
    public static int ChavsAboutToSpawn = 0;

    public static enCellTheme CurrentTheme = enCellTheme.NewYork;
    public static float ThemeChangeTimer = 30f;

    public static bool IsCameraInCutscene = false;
    public static bool IsCutscenePlaying = false;
    public static float CameraZRotation = 0f;

    public static int CoinsToSpend = 0;
    public static int GemsToSpend = 0;
    public static int CoinsCollectedOnRun = 0;
    public static bool HasDoubleCoinsUpgrade = false;
    public static int CoinsTotalCollected = 0;
    public static int CoinsMostCollectedOnRun = 0;
    public static string CoinHUDString = string.Empty;

    public static int CoinsSpawned = 0;
    public static int CoinsMissed = 0;

    public static int DistanceThisRun = 0;
    public static int DistanceMostRun = 0;
    public static int DistanceTotalRun = 0;

    public static float ScoreThisRun = 0f;

    public static bool HitHighscore = false;
    public static int BestScore = 0;

    public static int ScoreMultiplier = 1;
    public static int ScoreCoinMultiplier = 0;

    public static float MultiplierHeight = 0f;
    public static float MultiplierGlowTime = 0f;

    public static int PowerupsCollected = 0;

    public static int TimeSlowlevel = 0;
    public static int SprintLevel = 0;
    public static int InvincibilityLevel = 0;
    public static int CoinMultiplierLevel = 0;
    public static int MagnetLevel = 0;
    public static int TripleValueLevel = 0;

    public static int DoubleJumpQuantity = 0;
    public static string DoubleJumpHUDString = "0";
    public static string ResurrectionHUDString = "0";

    public static int BoostQuantity = 0;
    public static int SuperBoostQuantity = 0;

    public static bool CanUseResurrection = true;

    public static bool IsBoosting = false;
    public static bool IsSuperBoosting = false;
    public static bool IsInvincible = false;
    public static bool IsSprinting = false;

    /// <summary>
    /// The large negative start value reads as inactive for the magnet, because AddCoinsToRun only
    /// treats the magnet as on when MagnetTimeRemaining is above 0.
    /// </summary>
    public static float MagnetTimeRemaining = -10000;
    public static float TimeSlowRemaining = -10000;

    public static float SprintDistancePickup = -10000;
    public static float SlowTimePickup = -10000;
    public static float InvincibilityDistancePickup = -10000;
    public static float TripleValueDistancePickup = -10000;

    public static float ResurrectionTime = 0;
    public static int ResurrectionsThisRun = 0;
    public static bool IsResurrectionActive = false;
    public static bool IsSuperResurrectionActive = false;

    public static int ResurrectionQuantity = 0;
    public static int SuperResurrectionQuantity = 0;

    public static float ResurrectionTimeLeft = 0;
    public static float ResurrectionCooldownLeft = 0;
    public static int BoughtResurrectionsThisRun = 0;

    public static float OptionSensitivity = 0;
    public static float OptionMusicVolume = 0;
    public static float OptionSoundVolume = 0;

    public static bool MovingBackBarDown = false;

    public static string DeathReason = string.Empty;

    public static float PlayerTimer = 0;
    public static float PlayerRunSpeed = 1;

    public static bool IsPaused = false;

    public static bool HasSeenDeathScreenThisRun = false;

    public static bool HasPostedToFacebook = false;
    public static bool HasPostedToTwitter = false;

    public static bool DebuggingCamera = false;

    public static void AddCoinsToRun(int coins)
    {
        // roll for a double
        if (Random.Range(0f, 1f) > (1f - PlayerData.DoubleCoinChance))
        {
            // A roll from Random.Range(0f, 1f) above 1 minus the chance happens with about that
            // chance. For example, with a chance of 0.15, any roll above 0.85 doubles the coins.
            coins *= 2;
        }

        if (HasDoubleCoinsUpgrade)
        {
            // This stacks with the roll, so a pickup of 1 coin can become 4: doubled by the roll,
            // then again by the upgrade.
            coins *= 2;
        }

        // The run total and both missions receive the multiplied amount, not the raw pickup count.
        CoinsCollectedOnRun += coins;
        Mission.AddProgressToMissions(MissionType.CollectCoins, coins);

        // if magnet is on
        if (MagnetTimeRemaining > 0)
        {
            Mission.AddProgressToMissions(MissionType.PickupWithMagnet, coins);
        }
    }

    public static void AddDistanceToRun(int dist)
    {
        DistanceThisRun += dist;
        Mission.AddProgressToMissions(MissionType.RunDistance, dist);

        if (PlayerData.SkinSelected != 0)
        {
            // Any selected skin other than index 0 also counts toward the other-character distance
            // mission, on top of the plain distance mission.
            Mission.AddProgressToMissions(MissionType.RunDistanceAsOtherCharacter, dist);
        }
    }

    public static void AddScoreToRun(float score)
    {
        ScoreThisRun += score;
        Mission.AddProgressToMissions(MissionType.GainPoints, score);
    }

    public static int GetCurrentInGameMultiplier()
    {
        // The sum of four parts. For example, ScoreMultiplier 4 (three achievements complete),
        // ScoreCoinMultiplier 2, mission index 1 and costume bonus 0 give 7.
        return
            ScoreMultiplier +
            ScoreCoinMultiplier +
            Mission.CurrentMissionIndex +
            PlayerData.CostumeMultiplierIncrease;
    }

    public static void CalculateMultiplier()
    {
        // Starts at 1 and adds one per completed achievement, so the result equals 1 plus
        // AchievementData.CompletedAchievements(). That gives 1 with none complete and 38 with all
        // 37 entries complete.
        ScoreMultiplier = 1;

        // Each achievement adds a point to the multiplier
        for (int i = 0; i < AchievementData.Achievements.Length; i++)
        {
            if (AchievementData.Achievements[i].Progress >= AchievementData.Achievements[i].Goal)
            {
                ScoreMultiplier++;
            }
        }
    }

    public static void LoadSavedData()
    {
        // Copies the values only; changes made later to these run fields are not written back to
        // PlayerData by this method.
        TimeSlowlevel = PlayerData.TimeSlow;
        SprintLevel = PlayerData.Sprint;
        InvincibilityLevel = PlayerData.Invincibility;
        CoinMultiplierLevel = PlayerData.CoinMultiplier;
        MagnetLevel = PlayerData.Magnet;
        TripleValueLevel = PlayerData.TripleValue;

        DoubleJumpQuantity = PlayerData.DoubleJump;
        ResurrectionQuantity = PlayerData.Resurrection;
        SuperResurrectionQuantity = PlayerData.SuperResurrection;
        BoostQuantity = PlayerData.Boost;
        SuperBoostQuantity = PlayerData.SuperBoost;

        CoinsToSpend = PlayerData.Coins;
        // The explicit cast stores the best score as an int, dropping any fractional part.
        BestScore = (int)PlayerData.BestScore;
    }
}
