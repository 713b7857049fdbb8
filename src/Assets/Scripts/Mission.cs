using UnityEngine;

public enum MissionType
{
    CollectCoins,
    Die,
    DoubleJumps,
    DuckObstacle,
    GainPoints,
    HitChavs,
    JumpObstacle,
    Jumps,
    MissChavs,
    PickupWithMagnet,
    PlayGame,
    PowerupCoinMultiplier,
    PowerupInvincibility,
    PowerupMagnet,
    PowerupSlowTime,
    PowerupSprint,
    Powerups,
    Resurrections,
    ResurrectionsWithoutUse,
    RunDistance,
    RunDistanceAsOtherCharacter,
    Slides
}

/// <summary>
/// The missions, three at a time: each set is worked through in order, and each set finished moves the player
/// on to the next one (and adds one to the score multiplier). Progress is kept in PlayerPrefs.
/// </summary>
public static class Mission
{
    private class Goal
    {
        public MissionType Type;
        public float Amount;
        public bool OneRun;
        public string Description;

        public Goal(MissionType type, float amount, bool oneRun, string description)
        {
            Type = type;
            Amount = amount;
            OneRun = oneRun;
            Description = description;
        }
    }

    private static Goal[][] Sets =
    {
        new Goal[]
        {
            new Goal(MissionType.CollectCoins, 100, false, "Collect 100 coins"),
            new Goal(MissionType.Jumps, 10, false, "Jump 10 times"),
            new Goal(MissionType.PlayGame, 3, false, "Play 3 games")
        },
        new Goal[]
        {
            new Goal(MissionType.RunDistance, 1000, true, "Run 1,000m in one run"),
            new Goal(MissionType.HitChavs, 10, false, "Bash 10 chavs"),
            new Goal(MissionType.Slides, 10, false, "Slide 10 times")
        },
        new Goal[]
        {
            new Goal(MissionType.GainPoints, 25000, true, "Score 25,000 points in one run"),
            new Goal(MissionType.DoubleJumps, 5, false, "Double jump 5 times"),
            new Goal(MissionType.Powerups, 3, false, "Pick up 3 power-ups")
        },
        new Goal[]
        {
            new Goal(MissionType.CollectCoins, 500, true, "Collect 500 coins in one run"),
            new Goal(MissionType.JumpObstacle, 20, false, "Jump 20 obstacles"),
            new Goal(MissionType.DuckObstacle, 20, false, "Duck 20 obstacles")
        },
        new Goal[]
        {
            new Goal(MissionType.PowerupMagnet, 2, false, "Pick up 2 magnets"),
            new Goal(MissionType.PickupWithMagnet, 50, false, "Collect 50 coins with a magnet"),
            new Goal(MissionType.MissChavs, 10, false, "Miss 10 chavs")
        },
        new Goal[]
        {
            new Goal(MissionType.PowerupSprint, 2, false, "Pick up 2 sprints"),
            new Goal(MissionType.PowerupInvincibility, 2, false, "Pick up 2 invincibilities"),
            new Goal(MissionType.PowerupSlowTime, 2, false, "Pick up 2 slow times")
        },
        new Goal[]
        {
            new Goal(MissionType.PowerupCoinMultiplier, 2, false, "Pick up 2 coin multipliers"),
            new Goal(MissionType.Resurrections, 1, false, "Use a resurrection"),
            new Goal(MissionType.ResurrectionsWithoutUse, 1, false, "Let a resurrection run out")
        },
        new Goal[]
        {
            new Goal(MissionType.RunDistanceAsOtherCharacter, 1000, false, "Run 1,000m in a costume"),
            new Goal(MissionType.Die, 10, false, "Die 10 times"),
            new Goal(MissionType.RunDistance, 5000, true, "Run 5,000m in one run")
        }
    };

    private static bool m_Loaded = false;
    private static int m_CurrentMissionIndex = 0;
    private static float[] m_Progress = new float[3];

    /// <summary>
    /// How many sets the player has finished.
    /// </summary>
    public static int CurrentMissionIndex
    {
        get
        {
            Load();
            return m_CurrentMissionIndex;
        }
    }

    /// <summary>
    /// Once every set is done, the last one is asked again.
    /// </summary>
    private static Goal[] CurrentSet
    {
        get { return Sets[Mathf.Min(CurrentMissionIndex, Sets.Length - 1)]; }
    }

    public static void AddProgressToMissions(MissionType type, float amount)
    {
        Goal[] set = CurrentSet;
        bool setDone = true;

        for (int i = 0; i < set.Length; i++)
        {
            if (set[i].Type == type && m_Progress[i] < set[i].Amount)
            {
                m_Progress[i] += amount;
                if (m_Progress[i] >= set[i].Amount)
                {
                    PlayerData.ShowingNewMissionTag = true;
                    NMenuManager.Manager.SendNotification("Mission Complete", set[i].Description, "mission-icon");
                    Flurry.TrackEvent("MissionComplete", set[i].Description, "Mission");
                }
            }
            setDone &= m_Progress[i] >= set[i].Amount;
        }

        if (setDone)
        {
            m_CurrentMissionIndex++;
            m_Progress = new float[3];
            NMenuManager.Manager.SendNotification("Missions Complete", "Your multiplier is now x" + GameData.GetCurrentInGameMultiplier(), "mission-icon");
        }
    }

    /// <summary>
    /// Missions that must be done in one run start again when it ends unfinished.
    /// </summary>
    public static void ResetOneRunMissions()
    {
        Goal[] set = CurrentSet;
        for (int i = 0; i < set.Length; i++)
        {
            if (set[i].OneRun && m_Progress[i] < set[i].Amount)
            {
                m_Progress[i] = 0f;
            }
        }
    }

    public static void SaveAll()
    {
        Load();
        PlayerPrefs.SetInt("MissionIndex", m_CurrentMissionIndex);
        for (int i = 0; i < m_Progress.Length; i++)
        {
            PlayerPrefs.SetFloat("MissionProgress" + i, m_Progress[i]);
        }
        PlayerPrefs.Save();
    }

    private static void Load()
    {
        if (!m_Loaded)
        {
            m_Loaded = true;
            m_CurrentMissionIndex = PlayerPrefs.GetInt("MissionIndex", 0);
            for (int i = 0; i < m_Progress.Length; i++)
            {
                m_Progress[i] = PlayerPrefs.GetFloat("MissionProgress" + i, 0f);
            }
        }
    }
}
