using UnityEngine;

/// <summary>
/// The web portal's branding: links back to the Box10 games portal.
/// </summary>
public static class MenuWebBranding
{
	public const string Box10URL = "http://www.box10.com/";
	
	public static void OpenBox10Link()
	{
		Application.OpenURL(Box10URL);
	}
}
