/*
 * Holds the fixed table of achievements, with each entry's progress, goal and platform
 * identifiers, and stores progress in PlayerPrefs under keys made from a prefix plus the entry's
 * array index. Progress comes in through the Progress setter, which marks the entry dirty and
 * calls AwardAchievement once, when progress first reaches the goal. That call is silenced while
 * LoadAchievements runs and before it has finished once, so restored progress is not announced
 * again. SaveAchievements writes every entry back. CheckAchievements works out the upgrade and
 * costume achievements from PlayerData, and the Facebook and count helpers read which entries are
 * complete.
 */
using System;

using UnityEngine;

/// <summary>
/// Stores all the achievements, the current progress of each achievement and all related constants.
/// Also offers test to see if an achievement is unlocked
/// </summary>
public class AchievementData
{
    #region Achievement Class

    /// <summary>
    /// A generic achievement class that will be used to control all the Achievements in the game
    /// </summary>
    public class Achievement
    {
        /// <summary>
        /// The title of the achievement to be displayed to the user
        /// </summary>
        public string Title;

        /// <summary>
        /// The description of the achievement to be dispayed to the user
        /// </summary>
        public string Description;

        /// <summary>
        /// The progress the user has made completing the achievement. If this is equal or over the goal then the achievement is complete
        /// </summary>
        private int _Progress;

        /// <summary>
        /// Completed achievements that are stored on platforms like AppStore, GameCenter etc. need passing to App Stores etc. This is used to test what needs registering
        /// </summary>
        public bool IsDirty;

        /// <summary>
        /// The goal of the achievement. Once the progress reaches this value it is complete
        /// </summary>
        public int Goal = 1;

        /// <summary>
        /// The points value of the achievement. Currently not used. it can be used for a topfive list of players achievements.
        /// </summary>
        public int Points;

        /// <summary>
        /// A string that matched the achievement in GameCenter
        /// </summary>
        public string GCID = string.Empty;

        /// <summary>
        /// A String that matches the achievement in Amazon Game Circle
        /// </summary>
        public string GameCircleID = string.Empty;

        /// <summary>
        /// The progress of the Achievement. If this is changed when the game is loading, the "dirty" falg will be left off
        /// </summary>
        public int Progress
        {
            get
            { 
                return _Progress;
            }

            set
            {
                // Once progress has reached the goal, the setter ignores every later write, so a
                // completed achievement can never be lowered, marked dirty again or awarded twice.
                // Before that point any value is accepted, including one lower than the current
                // progress.
                if (_Progress < this.Goal)
                {
                    // m_HasLoaded stays false until LoadAchievements finishes, so values restored
                    // from PlayerPrefs on the first load do not mark the entry for upload.
                    if (m_HasLoaded)
                    {
                        this.IsDirty = true;
                    }

                    _Progress = value;

                    // Only the write that crosses the goal gets here. For example, with Goal 50,
                    // setting 49 just stores it; setting 50 stores it and awards it, and after
                    // that the outer check blocks any further writes.
                    if (_Progress >= Goal)
                    {
                        // The stored value and dirty flag are already updated before this call,
                        // and AwardAchievement itself only notifies and logs.
                        AwardAchievement(this);
                    }
                }
            }
        }

        /// <summary>
        /// Removes white spaces from the facebook title, returning a lowercase only string
        /// </summary>
        public string GetFilename()
        {
            // Lowercases the title, turns spaces into underscores and drops apostrophes and
            // exclamation marks. For example, "Banker's Wage" becomes "bankers_wage" and "Beat
            // That Chuck Norris!" becomes "beat_that_chuck_norris". Other punctuation is kept, so
            // "Low-Paid Wage" becomes "low-paid_wage".
            return this.Title.ToLower().Replace(" ", "_").Replace("'", string.Empty).Replace("!", string.Empty);
        }
    }

    #endregion

    #region Achievement Array

    /// <summary>
    /// The array of all current Achievements. Add new Achievements here. 
    /// </summary>
    public static Achievement[] Achievements =
        {
            // Level 1
            new Achievement
                {
                    // Each entry's position in this array is its identity: Load/SaveAchievements
                    // build its PlayerPrefs key from the index, and CheckAchievements sets entries
                    // 14, 25, 26, 29 and 30 by fixed index. New entries therefore go at the end,
                    // and existing ones must not be reordered or removed. Goal defaults to 1, so
                    // every entry except the one that sets Goal completes on any Progress write of
                    // 1 or more.
                    Title = "Baby Steps",
                    Description = "Ran 500 Meters",
                    Points = 10,
                    GCID = "babysteps",
                    GameCircleID = "agr_achievement_baby_steps"
                },
            new Achievement
                {
                    Title = "Easy Winnings",
                    Description = "Collected 100 Coins",
                    Points = 10,
                    GCID = "easywinnings",
                    GameCircleID = "agr_achievement_easy_winnings"
                },
            new Achievement
                {
                    Title = "Low Scorer",
                    Description = "Scored 25,000 points",
                    Points = 10,
                    GCID = "lowscorer",
                    GameCircleID = "agr_achievement_low_scorer"
                },
            
            // Level 2
            new Achievement
                {
                    Title = "The Kilometer",
                    Description = "Ran 1,000 Meters",
                    Points = 10,
                    GCID = "thekilometer",
                    GameCircleID = "agr_achievement_the_kilometer"
                },
            new Achievement
                {
                    Title = "Not Interested",
                    Description = "500m collecting no coins",
                    Points = 10,
                    GCID = "notinterested",
                    GameCircleID = "agr_achievement_not_interested"
                },
            new Achievement
                {
                    Title = "Low-Paid Wage",
                    Description = "Collected 250 coins",
                    Points = 10,
                    GCID = "lowpaidwage",
                    GameCircleID = "agr_achievement_low_paid_wage"
                },
            new Achievement
                {
                    Title = "Competitor",
                    Description = "Scored 50,000 points",
                    Points = 10,
                    GCID = "competitor",
                    GameCircleID = "agr_achievement_competitor"
                },
            new Achievement
                {
                    Title = "Coin Grinder",
                    Description = "Filled the score multiplier 4x",
                    Points = 10,
                    GCID = "coingrinder",
                    GameCircleID = "agr_achievement_coin_grinder"
                },

            // Level 3
            new Achievement
                {
                    Title = "Endurance Run",
                    Description = "Ran 2,500 Meters",
                    Points = 10,
                    GCID = "endurancerun",
                    GameCircleID = "agr_achievement_endurance_run"
                },
            new Achievement
                {
                    Title = "Pay Rise",
                    Description = "Collected 500 coins",
                    Points = 10,
                    GCID = "payrise",
                    GameCircleID = "agr_achievement_pay_rise"
                },
            new Achievement
                {
                    Title = "Bad Luck Brian",
                    Description = "Fall into horse poo 50 times.",
                    Points = 10,
                    GCID = "badluckbrian",
                    Goal = 50,
                    GameCircleID = "agr_achievement_bad_luck_brian"
                },
            new Achievement
                {
                    Title = "Good Guy Greg",
                    Description = "Miss every enemy for 2,000m",
                    Points = 10,
                    GCID = "goodguygreg",
                    GameCircleID = "agr_achievement_good_guy_greg"
                },
            new Achievement
                {
                    Title = "Scumbag Steve ",
                    Description = "Hit every enemy for 2,000m",
                    Points = 10,
                    GCID = "scumbagsteve",
                    GameCircleID = "agr_achievement_scumbag_steve"
                },
            new Achievement
                {
                    Title = "Resurrection",
                    Description = "Resurrected after dying",
                    Points = 10,
                    GCID = "resurrection",
                    GameCircleID = "agr_achievement_resurrection"
                },
            new Achievement
                {
                    Title = "Early Upgrades",
                    Description = "All level 1 powerups",
                    Points = 10,
                    GCID = "earlyupgrades",
                    GameCircleID = "agr_achievement_early_upgrades"
                },

            
            // Level 4
            new Achievement
                {
                    Title = "Qualifying Score",
                    Description = "Scored 100,000 points",
                    Points = 20,
                    GCID = "qualifyingscore",
                    GameCircleID = "agr_achievement_qualifying_score"
                },
            new Achievement
                {
                    Title = "Yearly Bonus",
                    Description = "Collected 750 coins",
                    Points = 20,
                    GCID = "yearlybonus",
                    GameCircleID = "agr_achievement_yearly_bonus"
                },
            new Achievement
                {
                    Title = "Flying Start",
                    Description = "Used a boost",
                    Points = 20,
                    GCID = "flyingstart",
                    GameCircleID = "agr_achievement_flying_start"
                },
            new Achievement
                {
                    Title = "Dodger",
                    Description = "1,000m collecting no coins",
                    Points = 20,
                    GCID = "dodger",
                    GameCircleID = "agr_achievement_dodger"
                },
            new Achievement
                {
                    Title = "High Five",
                    Description = "Collect first 500 coins in a row",
                    Points = 20,
                    GCID = "highfive",
                    GameCircleID = "agr_achievement_high_five"
                },
            new Achievement
                {
                    Title = "5K Runs You",
                    Description = "Ran 5,000 meters",
                    Points = 20,
                    GCID = "5krunsyou",

                    GameCircleID = "agr_achievement_5k_runs_you"
                },
            
            // Level 5
            new Achievement
                {
                    Title = "Quarter Way There",
                    Description = "Scored 250,000 points",
                    Points = 30,
                    GCID = "quarterwaythere",
                    GameCircleID = "agr_achievement_quarter_way_there"
                },
            new Achievement
                {
                    Title = "Too Young To Die",
                    Description = "Resurrected twice in one run",
                    Points = 30,
                    GCID = "tooyoungtodie",
                    GameCircleID = "agr_achievement_too_young_to_die"
                },
            new Achievement
                {
                    Title = "Banker's Wage",
                    Description = "Collected 1,000 coins",
                    Points = 30,
                    GCID = "bankerswage",
                    GameCircleID = "agr_achievement_bankers_wage"
                },
            new Achievement
                {
                    Title = "Half Way There",
                    Description = "Scored 500,000 points",
                    Points = 30,
                    GCID = "halfwaythere",
                    GameCircleID = "agr_achievement_half_way_there"
                },
            new Achievement
                {
                    Title = "Wonder Gran",
                    Description = "All level 5 powerups",
                    Points = 30,
                    GCID = "wondergran",
                    GameCircleID = "agr_achievement_wonder_gran"
                },
            new Achievement
                {
                    Title = "Hen Party",
                    Description = "Unlock one costume",
                    Points = 30,
                    GCID = "henparty",
                    GameCircleID = "agr_achievement_hen_party"
                },
            
            // Level 6
            new Achievement
                {
                    Title = "One Mil Mark",
                    Description = "Scored 1,000,000 points",
                    Points = 40,
                    GCID = "onemilmark",
                    GameCircleID = "agr_achievement_one_mil_mark"
                },
            new Achievement
                {
                    Title = "High Roller",
                    Description = "Collected 2,500 coins",
                    Points = 40,
                    GCID = "highroller",
                    GameCircleID = "agr_achievement_high_roller"
                },
            new Achievement
                {
                    Title = "Fancy Dress",
                    Description = "Unlock two costumes",
                    Points = 40,
                    GCID = "fancydress",
                    GameCircleID = "agr_achievement_fancy_dress"
                },
            
            // Level 7
            new Achievement
                {
                    Title = "Party Goer",
                    Description = "Unlock four costumes",
                    Points = 50,
                    GCID = "partygoer",
                    GameCircleID = "agr_achievement_party_goer"
                },
            new Achievement
                {
                    Title = "Mega Runner",
                    Description = "Run 10,000 meters",
                    Points = 50,
                    GCID = "megarunner",
                    GameCircleID = "agr_achievement_mega_runner"
                },
            new Achievement
                {
                    Title = "Lotto Winner",
                    Description = "Collect 5,000 coins",
                    Points = 50,
                    GCID = "lottowinner",
                    GameCircleID = "agr_achievement_lotto_winner"
                },
            new Achievement
                {
                    Title = "Getting Ridiculous",
                    Description = "Score 2,500,000 points",
                    Points = 50,
                    GCID = "gettingridiculous",
                    GameCircleID = "agr_achievement_getting_ridiculous"
                },
            new Achievement
                {
                    Title = "Ridiculous",
                    Description = "Score 5,000,000 points",
                    Points = 50,
                    GCID = "ridiculous",
                    GameCircleID = "agr_achievement_ridiculous"
                },
            new Achievement
                {
                    Title = "AAAAND It's Gone",
                    Description = "1m points without powerups",
                    Points = 50,
                    GCID = "aaaanditsgone",
                    GameCircleID = "agr_achievement_and_its_gone"
                },

            // Level 8
            new Achievement
                {
                    Title = "Beat That Chuck Norris!",
                    Description = "Score 10,000,000 points",
                    Points = 100,
                    GCID = "beatthatchucknorris",
                    GameCircleID = "agr_achievement_beat_that_chuck_norris"
                },
        };

    #endregion

    /// <summary>
    /// The prefix used for storing the data in PlayerPrefs. This will be combined with numbers to create unique names e.g "0xB16B00B51"
    /// </summary>
    private const string m_AchievementPrefix = "0xB16B00B5";


    // The following 2 strings relate to GameCenter and Amazon Game Circle.
    private const string m_GameCenterPrefix = "com.torriro.angrygranrun.ach.";
    private const string m_GameCirclePrefix = "agr_achievement_";

    #region Responses From PlatForm

    /// <summary>
    /// Awards an achievement locally, notifies the player and logs it in Flurry
    /// </summary>
    private static void AwardAchievement(Achievement achievement)
    {
        // m_HasLoaded blocks awards triggered before the first load completes, and loading blocks
        // them during any later reload. As a result, only a completion that happens during play
        // produces a notification and an analytics event.
        if (m_HasLoaded && !loading)
        {
            NMenuManager.Manager.SendNotification("Achievement Unlocked", achievement.Title, "achievement-icon2");

            // Logs the title as the event parameter. Because the Progress setter calls here only
            // on the write that crosses the goal, each achievement is logged at most once per
            // session.
            Flurry.TrackEvent("AchievementEarned", achievement.Title, "Title");
        }
    }
    #endregion

    #region Helper functions

    public static void CheckAchievements()
    {
        // Takes the lowest of the six upgrade levels, which is the level that every upgrade has
        // reached. For example, levels 5, 6, 5, 7, 5 and 5 give 5.
        int check = PlayerData.TimeSlow;

        check = Mathf.Min(check, PlayerData.Sprint);
        check = Mathf.Min(check, PlayerData.Invincibility);
        check = Mathf.Min(check, PlayerData.CoinMultiplier);
        check = Mathf.Min(check, PlayerData.Magnet);
        check = Mathf.Min(check, PlayerData.TripleValue);

        // A minimum above 0 means every upgrade is at least level 1, which completes index 14
        // (Early Upgrades). A minimum above 4 means all are at level 5 or higher, which also
        // completes index 25 (Wonder Gran). Writing 1 is enough because both have Goal 1, and
        // repeat calls do nothing once they are complete.
        if (check > 0)
        {
            Achievements[14].Progress = 1;
            if (check > 4)
            {
                Achievements[25].Progress = 1;
            }
        }

        // Counts how many of the ten listed costume flags are set; any value above zero counts as
        // unlocked.
        int skinCheck = 0;
        if (PlayerData.SkinBUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinCUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinDUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinEUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinFUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinGUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinHUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinNinjaUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinGirlUnlocked > 0) { skinCheck++; }
        if (PlayerData.SkinBarbarianUnlocked > 0) { skinCheck++; }

        // At least 1, 2 and 4 unlocked costumes complete indices 26, 29 and 30 (Hen Party, Fancy
        // Dress, Party Goer). For example, three unlocked costumes complete the first two only.
        // Zero completes none.
        if (skinCheck > 0)
        {
            Achievements[26].Progress = 1;
        }

        if (skinCheck > 1)
        {
            Achievements[29].Progress = 1;
        }

        if (skinCheck > 3)
        {
            Achievements[30].Progress = 1;
        }
    }
    /// <summary>
    /// Passes achievements in the batch array to facebook
    /// </summary>
    public static void SendAchievementsToFacebook()
    {
        // Nothing is batched or sent unless a session is logged in.
        if (Facebook.IsLoggedIn())
        {
            foreach (Achievement a in Achievements)
            {
                // Every completed entry is added, not only the dirty ones, so each call sends the
                // full set of completed achievements again.
                if (a.Progress >= a.Goal)
                {
                    Facebook.Achievements.AddAchievementToBatch(a);
                }
            }

            // The batch is sent even when no entry was added to it.
            Facebook.Achievements.SendAchievementBatch();
        }
    }

    public static void SendAchievementsToGameCenter()
    {
    }
    #endregion

    #region Loading / Saving

    // For loading
    private static int m_Iterator;
    /// <summary>
    /// Loop state held as static fields and used by both LoadAchievements and SaveAchievements. The
    /// count is refreshed from Achievements.Length at the start of each.
    /// </summary>
    private static int m_AchievementCount;

    // Used to cancel awarding the achievements on inital load
    static bool loading = false;

    // Used to track the loading state of achievements. This is used inside AwardAchievement and the Progress setter
    private static bool m_HasLoaded = false;

    /// <summary>
    /// Loads all the achievements from PlayerPrefs
    /// </summary>
    public static void LoadAchievements()
    {
        // Setting loading before any Progress write keeps AwardAchievement silent for entries
        // whose stored value already meets the goal, even when this is a reload after m_HasLoaded
        // is true.
        loading = true;
        m_AchievementCount = Achievements.Length;

        // Read the player prefs
        for (m_Iterator = 0; m_Iterator < m_AchievementCount; m_Iterator++)
        {
            // The key is the prefix followed by the decimal index, so entry 10 uses the prefix
            // plus "10". This must match the key SaveAchievements writes for the same entry.
            string name = m_AchievementPrefix + m_Iterator;
            // Entries with no stored key keep their current progress, which is 0 for an entry
            // never written.
            if (PlayerPrefs.HasKey(name))
            {
                // The value goes through the setter, so an entry already complete ignores the
                // stored value, and a stored value at or above Goal completes the entry without a
                // notification.
                Achievements[m_Iterator].Progress = PlayerPrefs.GetInt(name);
                // Cleared explicitly because on a reload m_HasLoaded is already true, so the
                // setter has just set this flag.
                Achievements[m_Iterator].IsDirty = false;
            }
        }

        loading = false;
        // Set last, so that from here on Progress writes mark entries dirty and completions are
        // announced.
        m_HasLoaded = true;
    }

    /// <summary>
    /// Saves achievements in Player Prefs
    /// </summary>
    public static void SaveAchievements()
    {
        m_AchievementCount = Achievements.Length;

        for (m_Iterator = 0; m_Iterator < m_AchievementCount; m_Iterator++)
        {
            // Writes every entry's progress, including 0, under the same prefix-plus-index keys
            // that LoadAchievements reads.
            PlayerPrefs.SetInt(m_AchievementPrefix + m_Iterator, Achievements[m_Iterator].Progress);
        }
    }

    public static int CompletedAchievements()
    {
        // Counts entries whose progress has reached their goal. The result ranges from 0 when none
        // are complete up to Achievements.Length.
        int count = 0;

        foreach (Achievement a in Achievements)
        {
            if (a.Progress >= a.Goal)
            {
                count++;
            }
        }

        return count;
    }
    #endregion
}
