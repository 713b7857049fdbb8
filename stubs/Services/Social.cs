// Stand-ins for the social sign-in services (Facebook, Twitter, Game Center): no one can sign in here.
// Facebook answers "not logged in" unless a test's own call logs in; its achievement batch and score posts
// are recorded. Twitter, the Facebook "like" and Game Center log and do nothing else.
using System.Collections.Generic;
using UnityEngine;

public static class Facebook
{
	private static bool s_LoggedIn;

	public static bool IsLoggedIn()
	{
		return s_LoggedIn;
	}

	/// <summary>For tests only: signs in as if the player had.</summary>
	public static void LogIn()
	{
		s_LoggedIn = true;
	}

	public static class Achievements
	{
		private static List<AchievementData.Achievement> s_Batch = new List<AchievementData.Achievement>();

		/// <summary>Every achievement posted, in order.</summary>
		public static List<AchievementData.Achievement> Posted = new List<AchievementData.Achievement>();

		public static void AddAchievementToBatch(AchievementData.Achievement achievement)
		{
			s_Batch.Add(achievement);
		}

		public static void SendAchievementBatch()
		{
			Posted.AddRange(s_Batch);
			Debug.Log("Facebook: posted " + s_Batch.Count + " achievements");
			s_Batch.Clear();
		}
	}

	public static class Scores
	{
		/// <summary>Every score posted, in order.</summary>
		public static List<int> Posted = new List<int>();

		public static void PostNewScore(int score)
		{
			if (s_LoggedIn)
			{
				Posted.Add(score);
			}
		}
	}
}

public class AVFacebookUnity
{
	public static AVFacebookUnity Instance = new AVFacebookUnity();

	public void Like()
	{
		Debug.Log("Facebook: not signed in, no like");
	}
}

public class AVTwitterUnity
{
	public static AVTwitterUnity Instance = new AVTwitterUnity();

	public void PostMessage(string message)
	{
		Debug.Log("Twitter: not signed in, not posted: " + message);
	}
}

public static class AVGameCenterUnity
{
	public static void ShowLeaderboards()
	{
		Debug.Log("Game Center: not signed in, no leaderboards");
	}
}
