// Stand-ins for the billing services: the Amazon app store behind AVInAppUnity, and GetJar's offers. No
// purchase can be made here: the store knows no prices and answers every purchase and restore as not paid.
// Only a test's own call (SetPrice, MarkPaid) may give a product a price or mark it as paid.
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	private static Dictionary<string, string> s_Prices = new Dictionary<string, string>();
	private static HashSet<string> s_Paid = new HashSet<string>();

	/// <summary>Every product the player was asked to pay for, in order.</summary>
	public static List<string> Requested = new List<string>();

	/// <summary>For tests only.</summary>
	public static void SetPrice(string sku, string price)
	{
		s_Prices[sku] = price;
	}

	/// <summary>For tests only: the player has paid for this product.</summary>
	public static void MarkPaid(string sku)
	{
		s_Paid.Add(sku);
	}

	/// <summary>The product's price as the store shows it, or null while unknown.</summary>
	public static string RequestPrice(string sku)
	{
		string price;
		return s_Prices.TryGetValue(sku, out price) ? price : null;
	}

	/// <summary>Asks the player to pay; true when paid.</summary>
	public static bool Purchase(string sku)
	{
		Requested.Add(sku);
		bool paid = s_Paid.Contains(sku);
		Debug.Log("AppStore: purchase of " + sku + (paid ? " paid" : " not paid"));
		return paid;
	}

	/// <summary>The products this player has paid for before.</summary>
	public static List<string> Restore()
	{
		return new List<string>(s_Paid);
	}
}

public class AVGetJarManager
{
	public static AVGetJarManager Instance = new AVGetJarManager();

	/// <summary>The offer numbers asked for, in order.</summary>
	public List<int> Requested = new List<int>();

	public void MakePurchase(int offer)
	{
		Requested.Add(offer);
		Debug.Log("GetJar: offer " + offer + " not paid");
	}
}
