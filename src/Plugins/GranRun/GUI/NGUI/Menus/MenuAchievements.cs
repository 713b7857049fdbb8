/*
 * Menu screen that shows which achievements are complete, along with the player's best and
 * lifetime stats. Start wires the two buttons and, for each configured tab, finds its icon, title
 * and description children by name and pins them to fixed local positions. Show recolours each
 * icon from the achievement data, fills the stat labels, slides the button strip in and pushes
 * achievements to Game Center. The shared m_Animating flag makes both button handlers ignore
 * presses while a slide is running. Leaving pops the menu only once the slide-out has finished.
 */
using System;
using UnityEngine;
using System.Collections;

public class MenuAchievements : IMenu
{
	// Public Members
	public ButtonEventHandler	BackButton;
	public ButtonEventHandler	GameCenterButton;
	public UILabel				BestScore;
	public UILabel				MostCoins;
	public UILabel				FarthestDistance;
	public UILabel				TotalCoins;
	public UILabel				TotalDistance;
	public UIPanel				ScrollPanel;
	public GameObject			ButtonParentObject;

	// Private Members
	private bool m_Animating = false;
	/// <summary>
	/// Fixed local offsets shared by every tab, so each tab's icon, title and description line up
	/// whatever the prefab held.
	/// </summary>
	private static Vector3 AchievementIconPos = new Vector3(-90f, 0f, 0f);
	private static Vector3 AchievementTitlePos = new Vector3(-90f, 14.5f, 0f);
	private static Vector3 AchievementDescPos = new Vector3(-86f, -15.5f, 0f);
	
	[System.Serializable]
	public class AchievementTab
	{
		public GameObject	ParentObject;
		public UISprite		Icon;
		public UILabel		Title;
		public UILabel		Desc;
	}
	public AchievementTab[] Achievements;
	
	private void Start ()
	{
		BackButton.GetComponent<ButtonEventHandler>().onTouchUpInside += BackButtonOnClick;
		GameCenterButton.GetComponent<ButtonEventHandler>().onTouchUpInside += GameCenterButtonOnClick;
		
		//initialize IDs and cache game objects
		for ( int i = 0; i < Achievements.Length; ++i )
		{
			AchievementTab thisAchievement = Achievements[i];
			if(thisAchievement.ParentObject != null)
			{
				// Each tab's parent must have children named AchievementIcon, Title and Desc;
				// FindChild returns null for a missing name, and this chain then throws.
				thisAchievement.Icon = thisAchievement.ParentObject.transform.FindChild("AchievementIcon").gameObject.GetComponent<UISprite>();
				thisAchievement.Icon.transform.localPosition = AchievementIconPos;
				thisAchievement.Title = thisAchievement.ParentObject.transform.FindChild("Title").gameObject.GetComponent<UILabel>();
				thisAchievement.Title.transform.localPosition = AchievementTitlePos;
				thisAchievement.Desc = thisAchievement.ParentObject.transform.FindChild("Desc").gameObject.GetComponent<UILabel>();
				thisAchievement.Desc.transform.localPosition = AchievementDescPos;
			}
			else
			{
				AVDebug.LogError("Achievement [" + i + "] parent object null!!!!");
			}
		}
	}
	
	public override void Show ()
	{
		//update icons according to completion of task
		for ( int i = 0; i < Achievements.Length; ++i )
		{
			// View tabs are paired with data entries by index, so tab i must show data entry i,
			// and the data array must be at least as long as Achievements.
			AchievementData.Achievement thisAchievement = AchievementData.Achievements[i];	
			
			// Reaching the goal exactly counts as complete: for example, progress 10 with goal 10
			// gets the lit icon.
			if(thisAchievement.Progress >= thisAchievement.Goal)
			{
				Achievements[i].Icon.spriteName = "achievement-icon2";
			}
			else
			{
				Achievements[i].Icon.spriteName = "achievement-icon-disabled";
			}
		}
		
		// Show personnel bests and lifetimes
		BestScore.text = PlayerData.BestScore.ToString("N0");
		MostCoins.text = PlayerData.MostCoins.ToString("N0");
		FarthestDistance.text = PlayerData.FurthestDistance.ToString("N0") + "m";
		TotalCoins.text = PlayerData.TotalCoins.ToString("N0");
		TotalDistance.text = PlayerData.TotalDistance.ToString("N0") + "m";
		
		base.Show();
		
		//start animation and send data to gamecenter
		StartCoroutine(AnimatedShow());
		AchievementData.SendAchievementsToGameCenter();

		// This runs after every show, so the Game Center button stays hidden and its handler
		// cannot be reached through it.
		NGUITools.SetActive(GameCenterButton.gameObject, false); // Temp removed since they look like buttons (but scrolling over them does nothing)
	}
	
	private IEnumerator AnimatedShow()
	{
		m_Animating = true;
		
		// The strip starts 240 units below its rest point and tweens up to the origin.
		ButtonParentObject.transform.localPosition = new Vector3(0f, -240f, 0f);
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero);
		
		// The wait matches the tween length, so input is blocked for exactly the duration of the
		// slide.
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		m_Animating = false;
	}
	
	private IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		
		AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new Vector3(0f, -240f, 0f));
		
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		// The finish action runs before the flag clears, so the menu is popped while presses are
		// still ignored.
		finishAction();
		m_Animating = false;
	}
	
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		if(!m_Animating)
		{
			AudioManager.PlayMenuBack ();
			StartCoroutine(AnimatedHide(() =>
		    {
				NMenuManager.Manager.PopMenu();
		    }));
		}		
	}
	
	private void GameCenterButtonOnClick(object sender, EventArgs e)
	{
		if(!m_Animating)
		{
			AVGameCenterUnity.ShowLeaderboards ();
			AudioManager.PlayMenuForward ();
			Flurry.TrackEvent("OpenGameCenter", "Achievements", "Location");
		}
	}
	
	public override void OnBackButtonPressed()
	{
		// Hardware back goes through the same m_Animating guard; the null sender and args are not
		// read.
		BackButtonOnClick (null, null);
	}
	
	public override string ToString ()
	{
		return string.Format ("Achievements");
	}
}
