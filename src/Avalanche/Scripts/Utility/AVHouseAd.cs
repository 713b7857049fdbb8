using UnityEngine;

/// <summary>
/// One of the studio's own adverts: the slot it fills, its picture and where it leads.
/// </summary>
public class AVHouseAd
{
	public string slotId;
	public string adURL;
	public Texture2D image;
	
	public void AdvertPressed()
	{
		Application.OpenURL(adURL);
	}
}
