/*
 * Base MonoBehaviour that lists the navigation calls a concrete menu manager supplies: popping the
 * current menu and opening each named screen. Every virtual method here throws
 * NotImplementedException. A call that reaches the base version therefore fails at once instead of
 * doing nothing, so a subclass must override each screen it can be asked to open.
 */
using UnityEngine;

public class IMenuManager : MonoBehaviour
{
	public virtual void PopMenu()
	{
		// The base version throws rather than returning, so a screen without an override shows up
		// as an exception on its first call.
		throw new System.NotImplementedException("IMenuManager: PopMenu Not Implemented");
	}
	
	public virtual void DisplayMainMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayMainMenu Not Implemented");
	}
	
	public virtual void DisplayOptionsMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayOptionsMenu Not Implemented");
	}
	
	public virtual void DisplayMoreCoinsMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayMoreCoinsMenu Not Implemented");
	}
	
	public virtual void DisplayAchievementsMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayAchievementsMenu Not Implemented");
	}
	
	public virtual void DisplayDailyTaskMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayDailyTaskMenu Not Implemented");
	}
	
	public virtual void DisplayLevelEndMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayLevelEndMenu Not Implemented");
	}

	public virtual void DisplayMissionsMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayMissionsMenu Not Implemented");
	}
	
	public virtual void DisplayPauseMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayPauseMenu Not Implemented");
	}
	
	public virtual void DisplayPlayMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayPlayMenu Not Implemented");
	}
	
	public virtual void DisplayStoreMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayStoreMenu Not Implemented");
	}
	
	public virtual void DisplayGetJarMenu()
	{
		throw new System.NotImplementedException("IMenuManager: DisplayGetJarMenu Not Implemented");
	}


}
