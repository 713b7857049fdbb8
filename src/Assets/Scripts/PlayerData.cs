using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Everything the player keeps between games, each value kept in PlayerPrefs under its own name, and the
/// upgrade tables that the saved levels index.
/// </summary>
public static class PlayerData
{
    // Money
    public static int Coins { get { return PlayerPrefs.GetInt("Coins", 0); } set { PlayerPrefs.SetInt("Coins", value); } }
    public static int Gems { get { return PlayerPrefs.GetInt("Gems", 0); } set { PlayerPrefs.SetInt("Gems", value); } }

    // Records
    public static int MostCoins { get { return PlayerPrefs.GetInt("MostCoins", 0); } set { PlayerPrefs.SetInt("MostCoins", value); } }
    public static int FurthestDistance { get { return PlayerPrefs.GetInt("FurthestDistance", 0); } set { PlayerPrefs.SetInt("FurthestDistance", value); } }
    public static int TotalCoins { get { return PlayerPrefs.GetInt("TotalCoins", 0); } set { PlayerPrefs.SetInt("TotalCoins", value); } }
    public static int TotalDistance { get { return PlayerPrefs.GetInt("TotalDistance", 0); } set { PlayerPrefs.SetInt("TotalDistance", value); } }
    public static int NumTimesPlayed { get { return PlayerPrefs.GetInt("NumTimesPlayed", 0); } set { PlayerPrefs.SetInt("NumTimesPlayed", value); } }
    public static float BestScore { get { return PlayerPrefs.GetFloat("BestScore", 0f); } set { PlayerPrefs.SetFloat("BestScore", value); } }

    // Costumes
    public static int SkinSelected { get { return PlayerPrefs.GetInt("SkinSelected", 0); } set { PlayerPrefs.SetInt("SkinSelected", value); } }
    public static int SkinBUnlocked { get { return PlayerPrefs.GetInt("SkinBUnlocked", 0); } set { PlayerPrefs.SetInt("SkinBUnlocked", value); } }
    public static int SkinCUnlocked { get { return PlayerPrefs.GetInt("SkinCUnlocked", 0); } set { PlayerPrefs.SetInt("SkinCUnlocked", value); } }
    public static int SkinDUnlocked { get { return PlayerPrefs.GetInt("SkinDUnlocked", 0); } set { PlayerPrefs.SetInt("SkinDUnlocked", value); } }
    public static int SkinEUnlocked { get { return PlayerPrefs.GetInt("SkinEUnlocked", 0); } set { PlayerPrefs.SetInt("SkinEUnlocked", value); } }
    public static int SkinFUnlocked { get { return PlayerPrefs.GetInt("SkinFUnlocked", 0); } set { PlayerPrefs.SetInt("SkinFUnlocked", value); } }
    public static int SkinGUnlocked { get { return PlayerPrefs.GetInt("SkinGUnlocked", 0); } set { PlayerPrefs.SetInt("SkinGUnlocked", value); } }
    public static int SkinHUnlocked { get { return PlayerPrefs.GetInt("SkinHUnlocked", 0); } set { PlayerPrefs.SetInt("SkinHUnlocked", value); } }
    public static int SkinGirlUnlocked { get { return PlayerPrefs.GetInt("SkinGirlUnlocked", 0); } set { PlayerPrefs.SetInt("SkinGirlUnlocked", value); } }
    public static int SkinNinjaUnlocked { get { return PlayerPrefs.GetInt("SkinNinjaUnlocked", 0); } set { PlayerPrefs.SetInt("SkinNinjaUnlocked", value); } }
    public static int SkinBarbarianUnlocked { get { return PlayerPrefs.GetInt("SkinBarbarianUnlocked", 0); } set { PlayerPrefs.SetInt("SkinBarbarianUnlocked", value); } }
    public static int SkinCaptainCuddlesUnlocked { get { return PlayerPrefs.GetInt("SkinCaptainCuddlesUnlocked", 0); } set { PlayerPrefs.SetInt("SkinCaptainCuddlesUnlocked", value); } }
    public static int SkinArabPrinceUnlocked { get { return PlayerPrefs.GetInt("SkinArabPrinceUnlocked", 0); } set { PlayerPrefs.SetInt("SkinArabPrinceUnlocked", value); } }
    public static int SkinSnowmanUnlocked { get { return PlayerPrefs.GetInt("SkinSnowmanUnlocked", 0); } set { PlayerPrefs.SetInt("SkinSnowmanUnlocked", value); } }
    public static int SkinGingerbreadManUnlocked { get { return PlayerPrefs.GetInt("SkinGingerbreadManUnlocked", 0); } set { PlayerPrefs.SetInt("SkinGingerbreadManUnlocked", value); } }

    // Upgrade levels
    public static int TimeSlow { get { return PlayerPrefs.GetInt("TimeSlow", 0); } set { PlayerPrefs.SetInt("TimeSlow", value); } }
    public static int Sprint { get { return PlayerPrefs.GetInt("Sprint", 0); } set { PlayerPrefs.SetInt("Sprint", value); } }
    public static int Invincibility { get { return PlayerPrefs.GetInt("Invincibility", 0); } set { PlayerPrefs.SetInt("Invincibility", value); } }
    public static int CoinMultiplier { get { return PlayerPrefs.GetInt("CoinMultiplier", 0); } set { PlayerPrefs.SetInt("CoinMultiplier", value); } }
    public static int Magnet { get { return PlayerPrefs.GetInt("Magnet", 0); } set { PlayerPrefs.SetInt("Magnet", value); } }
    public static int TripleValue { get { return PlayerPrefs.GetInt("TripleValue", 0); } set { PlayerPrefs.SetInt("TripleValue", value); } }
    public static int PermaDoubleJump { get { return PlayerPrefs.GetInt("PermaDoubleJump", 0); } set { PlayerPrefs.SetInt("PermaDoubleJump", value); } }

    // Consumables
    public static int DoubleJump { get { return PlayerPrefs.GetInt("DoubleJump", 0); } set { PlayerPrefs.SetInt("DoubleJump", value); } }
    public static int Resurrection { get { return PlayerPrefs.GetInt("Resurrection", 0); } set { PlayerPrefs.SetInt("Resurrection", value); } }
    public static int SuperResurrection { get { return PlayerPrefs.GetInt("SuperResurrection", 0); } set { PlayerPrefs.SetInt("SuperResurrection", value); } }
    public static int Boost { get { return PlayerPrefs.GetInt("Boost", 0); } set { PlayerPrefs.SetInt("Boost", value); } }
    public static int SuperBoost { get { return PlayerPrefs.GetInt("SuperBoost", 0); } set { PlayerPrefs.SetInt("SuperBoost", value); } }

    // Social and options
    public static int FacebookLiked { get { return PlayerPrefs.GetInt("FacebookLiked", 0); } set { PlayerPrefs.SetInt("FacebookLiked", value); } }
    public static int TwitterLiked { get { return PlayerPrefs.GetInt("TwitterLiked", 0); } set { PlayerPrefs.SetInt("TwitterLiked", value); } }
    public static float Sensitivity { get { return PlayerPrefs.GetFloat("Sensitivity", 1f); } set { PlayerPrefs.SetFloat("Sensitivity", value); } }
    public static bool ShowingNewMissionTag { get { return PlayerPrefs.GetInt("ShowingNewMissionTag", 0) == 1; } set { PlayerPrefs.SetInt("ShowingNewMissionTag", value ? 1 : 0); } }
    public static bool ShowingNewDailyMissionTag { get { return PlayerPrefs.GetInt("ShowingNewDailyMissionTag", 0) == 1; } set { PlayerPrefs.SetInt("ShowingNewDailyMissionTag", value ? 1 : 0); } }

    // Upgrade tables, indexed by level 0 to GameConstants.UpgradeMaxLevel
    private static float[] SlowTimes = { 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f };
    private static float[] MagnetTimes = { 10f, 12f, 14f, 16f, 18f, 20f, 22f, 25f };
    private static int[] InvincibilityDistances = { 250, 300, 350, 400, 450, 500, 550, 600 };
    public static float[] CoinMultiplierAmounts = { 1.5f, 1.75f, 2f, 2.25f, 2.5f, 2.75f, 3f, 3.5f };
    public static int[] SprintDistances = { 250, 300, 350, 400, 450, 500, 550, 600 };

    /// <summary>Seconds of slow time at the player's level.</summary>
    public static float SlowTime { get { return SlowTimes[TimeSlow]; } }

    /// <summary>Seconds of magnet at the player's level.</summary>
    public static float MagnetTime { get { return MagnetTimes[Magnet]; } }

    /// <summary>Metres of invincibility at the player's level.</summary>
    public static int InvincibilityDistance { get { return InvincibilityDistances[Invincibility]; } }

    /// <summary>Metres a boost, and a super boost, carry the player from the start.</summary>
    public const int BoostDistance = 500;
    public const int SuperBoostDistance = 1000;

    /// <summary>The chance, from 0 to 1, that a coin picked up counts twice.</summary>
    public static float DoubleCoinChance
    {
        get { return GameConstants.DoubleCoinChance / 100f; }
    }

    /// <summary>Each costume bought adds one to the score multiplier.</summary>
    public static int CostumeMultiplierIncrease
    {
        get
        {
            return SkinBUnlocked + SkinCUnlocked + SkinDUnlocked + SkinEUnlocked + SkinFUnlocked + SkinGUnlocked + SkinHUnlocked +
                SkinGirlUnlocked + SkinNinjaUnlocked + SkinBarbarianUnlocked + SkinCaptainCuddlesUnlocked + SkinArabPrinceUnlocked +
                SkinSnowmanUnlocked + SkinGingerbreadManUnlocked;
        }
    }

    /// <summary>The Ninja scores double for each chav bashed.</summary>
    public static float PunkPointMultiplier
    {
        get { return SkinSelected == 9 ? 2f : 1f; }
    }

    /// <summary>The Barbarian takes double the coins from each chav bashed.</summary>
    public static float PunkCoinMultiplier
    {
        get { return SkinSelected == 11 ? 2f : 1f; }
    }

    /// <summary>How many games the player has played, as a range for the analytics.</summary>
    public static string NumTimesPlayedBracketed
    {
        get
        {
            int played = NumTimesPlayed;
            if (played <= 5) return "0-5";
            if (played <= 10) return "6-10";
            if (played <= 25) return "11-25";
            if (played <= 50) return "26-50";
            if (played <= 100) return "51-100";
            return "100+";
        }
    }

    /// <summary>
    /// An int saved beside its check value; 0 when either is missing or the value has been altered.
    /// </summary>
    public static int GetIntSecure(string key)
    {
        int value = PlayerPrefs.GetInt(key, 0);
        return PlayerPrefs.GetString(key + "_check", string.Empty) == SecureCheck(key, value) ? value : 0;
    }

    /// <summary>
    /// The check value saved beside a secure int.
    /// </summary>
    public static string SecureCheck(string key, int value)
    {
        using (SHA256 sha = SHA256.Create())
        {
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes("AngryGran:" + key + ":" + value));
            return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
        }
    }

    public static void SaveAll()
    {
        AchievementData.CheckAchievements();
        AchievementData.SaveAchievements();
        PlayerPrefs.Save();
    }
}
