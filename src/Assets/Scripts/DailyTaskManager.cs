using System;
using UnityEngine;

/// <summary>
/// The daily task: the letters of today's word, found as pickups during runs. A new day starts with none.
/// </summary>
public class DailyTaskManager : MonoBehaviour
{
    public static DailyTaskManager Manager;

    private static string[] Words = { "GRAN", "BINGO", "TEAPOT", "KNITTING", "SLIPPERS", "BISCUIT", "CARDIGAN" };

    private string m_Day;
    private int m_LettersFound;

    private void Awake()
    {
        Manager = this;
        m_Day = PlayerPrefs.GetString("DailyTaskDay", string.Empty);
        m_LettersFound = PlayerPrefs.GetInt("DailyTaskLetters", 0);
        StartNewDayIfDue();
    }

    private static string Today
    {
        get { return DateTime.Today.ToString("yyyy-MM-dd"); }
    }

    private string TodaysWord
    {
        get { return Words[DateTime.Today.DayOfYear % Words.Length]; }
    }

    private void StartNewDayIfDue()
    {
        if (m_Day != Today)
        {
            m_Day = Today;
            m_LettersFound = 0;
        }
    }

    /// <summary>
    /// Collects the next letter of today's word.
    /// </summary>
    public void AwardLetter()
    {
        StartNewDayIfDue();
        string word = TodaysWord;
        if (m_LettersFound >= word.Length)
        {
            return;
        }

        m_LettersFound++;
        string found = word.Substring(0, m_LettersFound).PadRight(word.Length, '_');
        if (m_LettersFound == word.Length)
        {
            PlayerData.ShowingNewDailyMissionTag = true;
            NMenuManager.Manager.SendNotification("Daily Task Complete", found, "daily-task-icon");
        }
        else
        {
            NMenuManager.Manager.SendNotification("Daily Task", found, "daily-task-icon");
        }
    }

    public void Save()
    {
        PlayerPrefs.SetString("DailyTaskDay", m_Day);
        PlayerPrefs.SetInt("DailyTaskLetters", m_LettersFound);
    }
}
