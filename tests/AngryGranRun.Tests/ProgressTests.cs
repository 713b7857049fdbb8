using UnityEngine;
using Xunit;

/// <summary>Saved values, missions and the achievements engine.</summary>
public class ProgressTests
{
	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void TheDoubleCoinsUpgradeCountsOnlyWhenItsValueIsUnaltered(int saved, bool upgraded) => Game.Run(() =>
	{
		PlayerPrefs.SetString("dblCoins_check", PlayerData.SecureCheck("dblCoins", 1));
		PlayerPrefs.SetInt("dblCoins", saved);

		Game.StartRun();

		Assert.Equal(upgraded, GameData.HasDoubleCoinsUpgrade);
		Assert.Equal(0, PlayerData.GetIntSecure("missing"));
	});

	[Fact]
	public void MissionsCompleteAtTheirGoalAndAFinishedSetMovesOn() => Game.Run(() =>
	{
		Host host = Game.Start();
		int multiplier = GameData.GetCurrentInGameMultiplier();

		Mission.AddProgressToMissions(MissionType.CollectCoins, 60);
		Assert.False(PlayerData.ShowingNewMissionTag);
		Mission.AddProgressToMissions(MissionType.CollectCoins, 40);
		Assert.True(PlayerData.ShowingNewMissionTag);
		Assert.Equal("Collect 100 coins", host.Scene.Menus.NotificationText.text);

		Mission.AddProgressToMissions(MissionType.Jumps, 10);
		Assert.Equal(0, Mission.CurrentMissionIndex);
		Mission.AddProgressToMissions(MissionType.PlayGame, 3);
		Assert.Equal(1, Mission.CurrentMissionIndex);
		Assert.Equal(multiplier + 1, GameData.GetCurrentInGameMultiplier());
	});

	[Fact]
	public void ResetOneRunMissionsClearsOnlyUnfinishedOneRunProgress() => Game.Run(() =>
	{
		Host host = Game.Start();
		Mission.AddProgressToMissions(MissionType.CollectCoins, 100);
		Mission.AddProgressToMissions(MissionType.Jumps, 10);
		Mission.AddProgressToMissions(MissionType.PlayGame, 3);

		Mission.AddProgressToMissions(MissionType.RunDistance, 600);
		Mission.AddProgressToMissions(MissionType.HitChavs, 6);
		Mission.ResetOneRunMissions();
		Mission.AddProgressToMissions(MissionType.RunDistance, 600);
		Assert.NotEqual("Run 1,000m in one run", host.Scene.Menus.NotificationText.text);
		Mission.AddProgressToMissions(MissionType.HitChavs, 4);
		Assert.Equal("Bash 10 chavs", host.Scene.Menus.NotificationText.text);

		Mission.AddProgressToMissions(MissionType.RunDistance, 400);
		Assert.Equal("Run 1,000m in one run", host.Scene.Menus.NotificationText.text);
	});

	[Fact]
	public void SavedAchievementsLoadWithoutNotifications() => Game.Run(() =>
	{
		PlayerPrefs.SetInt("0xB16B00B513", 1);
		Host host = Game.Start();

		Assert.Equal(1, AchievementData.CompletedAchievements());
		Assert.False(host.Scene.Menus.NotificationPanel.activeSelf);
		Assert.DoesNotContain(Flurry.Events, e => e.StartsWith("AchievementEarned"));
	});

	[Fact]
	public void AnAchievementIsAwardedOnceWhenItsGoalIsReached() => Game.Run(() =>
	{
		Host host = Game.Start();
		AchievementData.Achievement brian = AchievementData.Achievements[10];
		for (int i = 0; i < 49; i++)
		{
			brian.Progress++;
		}
		Assert.False(host.Scene.Menus.NotificationPanel.activeSelf);

		brian.Progress++;
		brian.Progress++;
		Assert.Equal(50, brian.Progress);
		Assert.Equal("Bad Luck Brian", host.Scene.Menus.NotificationText.text);
		Assert.Single(Flurry.Events, e => e.StartsWith("AchievementEarned"));

		AchievementData.SaveAchievements();
		Assert.Equal(50, PlayerPrefs.GetInt("0xB16B00B510"));
	});

	[Fact]
	public void CompletedAchievementsEachAddOneToTheMultiplier() => Game.Run(() =>
	{
		Game.Start();
		AchievementData.Achievements[0].Progress = 1;
		AchievementData.Achievements[5].Progress = 1;

		GameData.CalculateMultiplier();

		Assert.Equal(2, AchievementData.CompletedAchievements());
		Assert.Equal(3, GameData.ScoreMultiplier);
	});

	[Theory]
	[InlineData(1, 14, 25)]
	[InlineData(5, 25, -1)]
	public void UpgradesAwardEarlyUpgradesAndWonderGran(int level, int awarded, int notAwarded) => Game.Run(() =>
	{
		Game.Start();
		PlayerData.TimeSlow = PlayerData.Sprint = PlayerData.Invincibility = level;
		PlayerData.CoinMultiplier = PlayerData.Magnet = PlayerData.TripleValue = level;

		PlayerData.SaveAll();

		Assert.Equal(1, AchievementData.Achievements[awarded].Progress);
		Assert.Equal(1, AchievementData.Achievements[14].Progress);
		if (notAwarded >= 0)
		{
			Assert.Equal(0, AchievementData.Achievements[notAwarded].Progress);
		}
	});

	[Fact]
	public void CompletedAchievementsGoToFacebookOnlyWhenLoggedIn() => Game.Run(() =>
	{
		Game.Start();
		AchievementData.Achievements[0].Progress = 1;
		AchievementData.Achievements[3].Progress = 1;

		AchievementData.SendAchievementsToFacebook();
		Assert.Empty(Facebook.Achievements.Posted);

		Facebook.LogIn();
		AchievementData.SendAchievementsToFacebook();
		Assert.Equal(new[] { AchievementData.Achievements[0], AchievementData.Achievements[3] }, Facebook.Achievements.Posted);
	});
}
