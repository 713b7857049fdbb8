using UnityEngine;

/// <summary>
/// The 12 days of Christmas event: how many of its days the player has completed.
/// </summary>
public static class XmasDaysData
{
    public static int NumberDaysCompleted
    {
        get { return PlayerPrefs.GetInt("XmasDaysCompleted", 0); }
    }
}
