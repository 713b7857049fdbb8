using System;
using UnityEngine;

/// <summary>
/// A product of the in-app store: its store name, the reward it shows, its price once the store has given it,
/// and what to do when it is bought.
/// </summary>
public class AVInAppID
{
	public string Name;
	public string Display;
	public string Price = string.Empty;
	public Action OnBought;
	
	public AVInAppID(string name, string display)
	{
		Name = name;
		Display = display;
	}
}

/// <summary>
/// The in-app purchases of the Amazon build, asked of the app store.
/// </summary>
public class AVInAppUnity
{
	public static AVInAppUnity Instance = new AVInAppUnity();
	
	public static AVInAppID BronzePurchase = new AVInAppID("com.torriro.angrygranrun.coins4999", "4,999");
	public static AVInAppID BronzePurchasePromo = new AVInAppID("com.torriro.angrygranrun.coins4999promo", "9,999");
	public static AVInAppID SilverPurchase = new AVInAppID("com.torriro.angrygranrun.coins50000", "50,000");
	public static AVInAppID SilverPurchasePromo = new AVInAppID("com.torriro.angrygranrun.coins50000promo", "75,000");
	public static AVInAppID GoldPurchase = new AVInAppID("com.torriro.angrygranrun.coins300000", "300,000");
	public static AVInAppID GoldLargePurchase = new AVInAppID("com.torriro.angrygranrun.coins1000000", "1,000,000");
	public static AVInAppID GoldSuperLargePurchase = new AVInAppID("com.torriro.angrygranrun.coins2200000", "2,200,000");
	public static AVInAppID GoldSuperLargePurchasePromo = new AVInAppID("com.torriro.angrygranrun.coins2200000promo", "2,200,000");
	public static AVInAppID DiamondPurchase = new AVInAppID("com.torriro.angrygranrun.resourcespack", "RESOURCES PACK");
	public static AVInAppID GemPurchase1 = new AVInAppID("com.torriro.angrygranrun.gems30", GameConstants.GemPack1Amount.ToString("N0"));
	public static AVInAppID GemPurchase1Promo = new AVInAppID("com.torriro.angrygranrun.gems30promo", GameConstants.GemPack1PromoAmount.ToString("N0"));
	public static AVInAppID GemPurchase2 = new AVInAppID("com.torriro.angrygranrun.gems150", GameConstants.GemPack2Amount.ToString("N0"));
	public static AVInAppID GemPurchase3 = new AVInAppID("com.torriro.angrygranrun.gems450", GameConstants.GemPack3Amount.ToString("N0"));
	public static AVInAppID GemPurchase4 = new AVInAppID("com.torriro.angrygranrun.gems1500", GameConstants.GemPack4Amount.ToString("N0"));
	
	private static AVInAppID[] Catalogue
	{
		get
		{
			return new AVInAppID[]
			{
				BronzePurchase, BronzePurchasePromo, SilverPurchase, SilverPurchasePromo, GoldPurchase, GoldLargePurchase,
				GoldSuperLargePurchase, GoldSuperLargePurchasePromo, DiamondPurchase,
				GemPurchase1, GemPurchase1Promo, GemPurchase2, GemPurchase3, GemPurchase4
			};
		}
	}
	
	/// <summary>
	/// Asks the store for every product's price; a product keeps an empty price until the store knows it.
	/// </summary>
	public void RequestPurchasePrices()
	{
		foreach (AVInAppID product in Catalogue)
		{
			string price = AppStore.RequestPrice(product.Name);
			if (price != null)
			{
				product.Price = price;
			}
		}
	}
	
	public void RequestPurchase(AVInAppID product)
	{
		if (AppStore.Purchase(product.Name) && product.OnBought != null)
		{
			product.OnBought();
		}
	}
	
	/// <summary>
	/// Gives back the Resources Pack, the one product that is owned rather than used up, when it was paid for before.
	/// </summary>
	public void RestorePurchases()
	{
		if (AppStore.Restore().Contains(DiamondPurchase.Name) && DiamondPurchase.OnBought != null)
		{
			DiamondPurchase.OnBought();
		}
	}
}
