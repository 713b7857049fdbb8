/*
 * Runs an in-app purchase shop menu for coins, gems and a one-off resources pack. Awake attaches a
 * reward callback to each store product, requests prices and starts the sale countdown, and Start
 * wires button taps to their handlers. Show restyles all ten product buttons as sale or normal
 * depending on SaleManager.IsSaleDay and slides the menu in. A shared AnimatingMenu flag makes
 * taps do nothing while the slide-in or slide-out tweens run. A tap requests a product from
 * AVInAppUnity, and the matching OnBought callback later adds the reward to PlayerData, mirrors it
 * into GameData, refreshes the coin display and saves; the nested IAPButton and PriceLabel classes
 * hold each button's widgets and product IDs and fill in prices once the store reports them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shop menu driven through the IMenu base: Show and OnBackButtonPressed are overrides, and the
/// TWEEN_POSITION_TIME and IsPanelShowing members it uses come from that base.
/// </summary>
public class MenuMoreCoins : IMenu
{
    #region Instance Variables

    public UILabel TitleLabel;

    /// <summary>
    /// Plain tap targets for navigation and the social or free-coin offers; Show hides
    /// Free5000Button, FreeCoinsButton, FacebookButton and TwitterButton each time the menu opens.
    /// </summary>
    public ButtonEventHandler BackButton;
    public ButtonEventHandler RestoreButton;
    public ButtonEventHandler TwitterButton;
    public ButtonEventHandler FacebookButton;
    public ButtonEventHandler FreeCoinsButton;
    public ButtonEventHandler Free5000Button;

    // Buttons
    public ButtonEventHandler BronzeButton;
    public ButtonEventHandler SilverButton;
    public ButtonEventHandler GoldButton;
    public ButtonEventHandler GoldTwoButton;
    public ButtonEventHandler ResourcesButton;

    /// <summary>
    /// Each product button pairs a normal store ID with an optional promo ID. Buttons without a
    /// PromoIAPID always show and charge the normal product, even on a sale day. SetIAPIDs assigns
    /// the same IDs again in Awake, so they are in place after Unity has filled the serialized
    /// fields.
    /// </summary>
    public IAPButton GoldPack1Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.BronzePurchase,
            PromoIAPID = AVInAppUnity.BronzePurchasePromo
        }
    };    
    
    public IAPButton GoldPack2Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.SilverPurchase,
            PromoIAPID = AVInAppUnity.SilverPurchasePromo
        }
    };    
    
    public IAPButton GoldPack3Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GoldPurchase,
        }
    };    
    
    public IAPButton GoldPack4Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GoldLargePurchase,
        }
    };    
    
    public IAPButton GoldPack5Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GoldSuperLargePurchase,
            PromoIAPID = AVInAppUnity.GoldSuperLargePurchasePromo
        }
    };    
    
    public IAPButton ResourceButton = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.DiamondPurchase,
        }
    };    
    
    public IAPButton GemPack1Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GemPurchase1,
            PromoIAPID = AVInAppUnity.GemPurchase1Promo
        }
    };    
    
    public IAPButton GemPack2Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GemPurchase2,
        }
    };    
    
    public IAPButton GemPack3Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GemPurchase3,
        }
    };    
    
    public IAPButton GemPack4Button = new IAPButton()
    {
        priceLabel = new PriceLabel()
        {
            IAPID = AVInAppUnity.GemPurchase4,
        }
    };    

    const float HeightFreeCoins = -180f;
    const float HeightBronzeCoins = -285f;
    const float HeightSilverCoins = -390f;
    const float HeightGoldCoins = -495f;
    const float HeightGoldTwoCoins = -600f;
    const float HeightResourcesCoins = -775f;

    /// <summary>
    /// Tween targets: the buttons slide vertically and the scroll area slides horizontally.
    /// ResetTransformsForAnimation and AnimatedHide use the same off-screen positions for both.
    /// </summary>
    public GameObject ButtonParentObject;
    public GameObject ScrollAnimatorParent;

    /// <summary>
    /// True while a show or hide tween runs. Every tap handler checks it first and returns early,
    /// and InitBuyResourcesPack polls it before scrolling. It is set at the start of AnimatedShow
    /// and AnimatedHide and cleared only when their final wait ends.
    /// </summary>
    bool AnimatingMenu = false;

    /// <summary>
    /// Show calls ScrollTable.Reposition before activating the scroll panel. InitBuyResourcesPack
    /// springs ScrollPanel to a fixed offset so the resources pack comes into view.
    /// </summary>
    public UIPanel ScrollPanel;
    public UITable ScrollTable;

    #endregion

    #region Helper Methods

    /// <summary>
    /// Copies the product IDs onto every PriceLabel, matching the field initializers. Only the two
    /// Bronze, two Silver, GoldPack5 and GemPack1 buttons get a PromoIAPID, so the others fall back
    /// to their normal ID in sale mode.
    /// </summary>
    public void SetIAPIDs()
    {
        GoldPack1Button.priceLabel.IAPID = AVInAppUnity.BronzePurchase;
        GoldPack1Button.priceLabel.PromoIAPID = AVInAppUnity.BronzePurchasePromo;

        GoldPack2Button.priceLabel.IAPID = AVInAppUnity.SilverPurchase;
        GoldPack2Button.priceLabel.PromoIAPID = AVInAppUnity.SilverPurchasePromo;

        GoldPack3Button.priceLabel.IAPID = AVInAppUnity.GoldPurchase;

        GoldPack4Button.priceLabel.IAPID = AVInAppUnity.GoldLargePurchase;

        GoldPack5Button.priceLabel.IAPID = AVInAppUnity.GoldSuperLargePurchase;
        GoldPack5Button.priceLabel.PromoIAPID = AVInAppUnity.GoldSuperLargePurchasePromo;

        ResourceButton.priceLabel.IAPID = AVInAppUnity.DiamondPurchase;

        GemPack1Button.priceLabel.IAPID = AVInAppUnity.GemPurchase1;
        GemPack1Button.priceLabel.PromoIAPID = AVInAppUnity.GemPurchase1Promo;

        GemPack2Button.priceLabel.IAPID = AVInAppUnity.GemPurchase2;

        GemPack3Button.priceLabel.IAPID = AVInAppUnity.GemPurchase3;

        GemPack4Button.priceLabel.IAPID = AVInAppUnity.GemPurchase4;
    }

    /// <summary>
    /// Runs once. It binds the store callbacks, asks for prices, refreshes the IDs and starts the
    /// countdown. It must run before any purchase can complete, because only these assignments
    /// route store completions to the reward handlers.
    /// </summary>
    private void Awake()
    {
        // Each product's OnBought is set with plain assignment rather than +=. Bronze and Silver
        // share a handler with their promo variants, and that handler checks IsSaleDay itself to
        // decide how much to grant.
        AVInAppUnity.BronzePurchase.OnBought = OnCoinAPurchaseBought;
        AVInAppUnity.SilverPurchase.OnBought = OnCoinBPurchaseBought;
        AVInAppUnity.GoldPurchase.OnBought = OnCoinCPurchaseBought;
        AVInAppUnity.GoldLargePurchase.OnBought = OnCoinEPurchaseBought;
        AVInAppUnity.DiamondPurchase.OnBought = OnCoinDPurchaseBought;

        AVInAppUnity.GemPurchase1.OnBought = OnGemPack1Bought;
        AVInAppUnity.GemPurchase2.OnBought = OnGemPack2Bought;
        AVInAppUnity.GemPurchase3.OnBought = OnGemPack3Bought;
        AVInAppUnity.GemPurchase4.OnBought = OnGemPack4Bought;

        // Subscribe to all sale functions
        AVInAppUnity.BronzePurchasePromo.OnBought = OnCoinAPurchaseBought;
        AVInAppUnity.SilverPurchasePromo.OnBought = OnCoinBPurchaseBought;
        // Both the normal and promo versions of the largest coin pack go to OnCoinFPurchaseBought,
        // which grants the same 2,200,000 coins whichever was bought.
        AVInAppUnity.GoldSuperLargePurchase.OnBought = OnCoinFPurchaseBought;
        AVInAppUnity.GoldSuperLargePurchasePromo.OnBought = OnCoinFPurchaseBought;
        AVInAppUnity.GemPurchase1Promo.OnBought = OnGemPack1Bought;
        
        // The prices arrive later; SetGold5OriginalReward and WaitForIncomingPrice poll each frame
        // until the Price strings stop being empty.
        AVInAppUnity.Instance.RequestPurchasePrices();
        SetIAPIDs();
        // UpdateTimers is started only here. Its loop ends the first time IsSaleDay returns false.
        StartCoroutine(UpdateTimers());
    }

    /// <summary>
    /// Subscribes the handlers with +=. Because this is Start rather than Show, each handler is
    /// attached once per component lifetime, even if the menu is shown many times.
    /// </summary>
    private void Start()
    {        
        BackButton.onTouchUpInside += BackButtonOnClick;
        RestoreButton.onTouchUpInside += RestoreButtonOnClick;
        FacebookButton.onTouchUpInside += FacebookButtonOnClick;

        FreeCoinsButton.onTouchUpInside += FreeCoinsOnClick;
        Free5000Button.onTouchUpInside += Free5000ButtonOnClick;

        // Product taps are read from the ButtonHandler inside each IAPButton, not from the
        // separate BronzeButton through ResourcesButton fields.
        GoldPack1Button.ButtonHandler.onTouchUpInside += BronzeButtonOnClick;
        GoldPack2Button.ButtonHandler.onTouchUpInside += SilverButtonOnClick;
        GoldPack3Button.ButtonHandler.onTouchUpInside += GoldButtonOnClick;
        GoldPack4Button.ButtonHandler.onTouchUpInside += GoldTwoButtonOnClick;
        GoldPack5Button.ButtonHandler.onTouchUpInside += GoldPack5OnClick;
        ResourceButton.ButtonHandler.onTouchUpInside += ResourcesButtonOnClick;

        GemPack1Button.ButtonHandler.onTouchUpInside += GemPack1ButtonOnClick;
        GemPack2Button.ButtonHandler.onTouchUpInside += GemPack2ButtonOnClick;
        GemPack3Button.ButtonHandler.onTouchUpInside += GemPack3ButtonOnClick;
        GemPack4Button.ButtonHandler.onTouchUpInside += GemPack4ButtonOnClick;
    }

    /// <summary>
    /// Prepares the menu on every display. It asks for prices again, hides the social and free
    /// buttons, and starts the slide-in. It then switches every product button between sale and
    /// normal styling for the current day and starts filling GoldPack5's original-price label.
    /// </summary>
    public override void Show()
    {
        base.Show();
        AVInAppUnity.Instance.RequestPurchasePrices();

        if (PlayerData.FacebookLiked == 1)
        {
            NGUITools.SetActive(FacebookButton.gameObject, false);
        }

        // The slide-in coroutine sets AnimatingMenu at once, so taps made during the rest of Show
        // and the tween are ignored.
        StartCoroutine(AnimatedShow());

        NGUITools.SetActive(Free5000Button.gameObject, false);
        NGUITools.SetActive(FreeCoinsButton.gameObject, false);

        if (FacebookButton != null)
        {
            NGUITools.SetActive(FacebookButton.gameObject, false);
        }

        if (TwitterButton != null)
        {
            NGUITools.SetActive(TwitterButton.gameObject, false);
        }

        ScrollTable.Reposition();
        NGUITools.SetActive(ScrollAnimatorParent, true);
        NGUITools.SetActive(ScrollPanel.gameObject, true);

        // Set before SetAsSale or SetAsNormal runs, so the resources pack's price label keeps its
        // scene position in both styles.
        ResourceButton.AdjustPriceLabelPosition = false;

        // Checked once per Show. If the sale day begins or ends while the menu stays open, the
        // styling stays as it was until the next Show.
        if (SaleManager.IsSaleDay())
        {
            GoldPack1Button.SetAsSale();
            GoldPack2Button.SetAsSale();
            GoldPack3Button.SetAsSale();
            GoldPack4Button.SetAsSale();
            GoldPack5Button.SetAsSale();
            ResourceButton.SetAsSale();
            GemPack1Button.SetAsSale();
            GemPack2Button.SetAsSale();
            GemPack3Button.SetAsSale();
            GemPack4Button.SetAsSale();
        }
        else
        {
            GoldPack1Button.SetAsNormal();
            GoldPack2Button.SetAsNormal();
            GoldPack3Button.SetAsNormal();
            GoldPack4Button.SetAsNormal();
            GoldPack5Button.SetAsNormal();
            ResourceButton.SetAsNormal();
            GemPack1Button.SetAsNormal();
            GemPack2Button.SetAsNormal();
            GemPack3Button.SetAsNormal();
            GemPack4Button.SetAsNormal();
        }

        // Runs after the styling so it fills the original-award label that SetAsSale has just
        // activated.
        StartCoroutine(SetGold5OriginalReward());
    }

    /// <summary>
    /// Shows "..." until the normal, non-promo price of the largest coin pack arrives, then writes
    /// that price. SetAsSale shows this label together with the strikethrough texture. The loop
    /// checks once per frame and keeps waiting for as long as Price stays empty.
    /// </summary>
    private IEnumerator SetGold5OriginalReward()
    {
        GoldPack5Button.ProductOriginalAwardLabel.text = "...";

        while(GoldPack5Button.priceLabel.IAPID.Price == string.Empty)
        {
            yield return new WaitForEndOfFrame();
        }

        GoldPack5Button.ProductOriginalAwardLabel.text = GoldPack5Button.priceLabel.IAPID.Price;
    }

    /// <summary>
    /// Once a second, writes the time left in the sale to the countdown labels of the four buttons
    /// that have a promo product. For example, Bronze, Silver, GoldPack5 and GemPack1 all show the
    /// same string on each tick.
    /// </summary>
    private IEnumerator UpdateTimers()
    {
        while (SaleManager.IsSaleDay())
        {
            string timeStamp = SaleManager.TimeUntilSaleEnd();
            GoldPack1Button.CountdownLabel.text = timeStamp;
            GoldPack2Button.CountdownLabel.text = timeStamp;
            GoldPack5Button.CountdownLabel.text = timeStamp;
            GemPack1Button.CountdownLabel.text = timeStamp;

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Slide-in: both parents jump to their off-screen start, then tween to the origin. The button
    /// tween starts TWEEN_POSITION_TIME/15 after the scroll tween; at 0.6 s that is 0.04 s later.
    /// The flag clears one full tween time after the second tween begins, by which point both have
    /// finished.
    /// </summary>
    private IEnumerator AnimatedShow()
    {
        AnimatingMenu = true;
        ResetTransformsForAnimation();

        AVUtility.TweenPositionEaseInOut(ScrollAnimatorParent, TWEEN_POSITION_TIME, Vector3.zero);

        yield return new WaitForSeconds(TWEEN_POSITION_TIME / 15);

        AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, Vector3.zero);

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);

        AnimatingMenu = false;
    }

    /// <summary>
    /// Animates this menu off the screen. Since the finish action needs to happen after the animation finishes, it takes
    /// it as a parameter instead of a property, which is normal for menus.
    /// </summary>
    private IEnumerator AnimatedHide(System.Action finishAction)
    {
        AnimatingMenu = true;

        AVUtility.TweenPositionEaseInOut(ButtonParentObject, TWEEN_POSITION_TIME, new Vector3(0, -240, 0));

        yield return new WaitForSeconds(TWEEN_POSITION_TIME / 6);

        AVUtility.TweenPositionEaseInOut(ScrollAnimatorParent, TWEEN_POSITION_TIME, new Vector3(NMenuManager.TabXOffscreenOffset, 0, 0));

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);

        finishAction();
        AnimatingMenu = false;
    }

    /// <summary>
    /// Places both parents at the same off-screen positions that AnimatedHide tweens to, so every
    /// slide-in starts from where the last slide-out ended.
    /// </summary>
    private void ResetTransformsForAnimation()
    {
        ButtonParentObject.transform.localPosition = new Vector3(0, -240, 0);
        ScrollAnimatorParent.transform.localPosition = new Vector3(NMenuManager.TabXOffscreenOffset, 0, 0);
    }

    /// <summary>
    /// A coroutine, so callers must run it with StartCoroutine; calling it directly does nothing.
    /// It polls every 0.5 s until no tween is running, springs the scroll panel to (-143.5, 800, 0)
    /// with strength 6, waits 1 s, and then starts the resources pack purchase through the normal
    /// tap handler.
    /// </summary>
    public IEnumerator InitBuyResourcesPack()
    {
        while (AnimatingMenu)
        {
            yield return new WaitForSeconds(0.5f);
        }

        SpringPanel.Begin(ScrollPanel.gameObject, new Vector3(-143.5f, 800, 0), 6);
        yield return new WaitForSeconds(1.0f);
        // Passing this and null matches the handler signature; neither argument is read, and the
        // AnimatingMenu check inside passes because the loop above has already waited for it to
        // clear.
        ResourcesButtonOnClick(this, null);
    }

    #endregion

    #region Button Event Handlers

    /// <summary>
    /// Slides the menu out first, then opens the GetJar menu and calls MakePurchase(0) in that
    /// order inside the finish action.
    /// </summary>
    private void Free5000ButtonOnClick(object sender, System.EventArgs e)
    {
        if (AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        Flurry.TrackEvent("GetJarOpen", "More Coins Free 5000 Button", "Location");

        StartCoroutine(AnimatedHide(() =>
        {
            NMenuManager.Manager.DisplayGetJarMenu();
            AVGetJarManager.Instance.MakePurchase(0);
        }));
    }

    /// <summary>
    /// Like Free5000ButtonOnClick, but it only opens the GetJar menu after the slide-out, without
    /// starting a purchase.
    /// </summary>
    private void FreeCoinsOnClick(object sender, System.EventArgs e)
    {
        if (AnimatingMenu)
        {
            return;
        }

        Flurry.TrackEvent("GetJarOpen", "More Coins", "Location");
        AudioManager.PlayMenuForward();

        StartCoroutine(AnimatedHide(() =>
        {
            NMenuManager.Manager.DisplayGetJarMenu();
        }));
    }

    /// <summary>
    /// Buys the smallest coin pack. On a sale day it requests the promo product, otherwise the
    /// normal one. The coins are granted later in OnCoinAPurchaseBought, not here. If
    /// AVInAppUnity.Instance is null, nothing is requested and nothing is tracked.
    /// </summary>
    private void BronzeButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            if (SaleManager.IsSaleDay())
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.BronzePurchasePromo);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.BronzePurchasePromo.Name, "Purchase");
            }
            else
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.BronzePurchase);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.BronzePurchase.Name, "Purchase");
            }
        }
    }

    /// <summary>
    /// Same pattern as the Bronze handler, for the Silver pair. The grant happens in
    /// OnCoinBPurchaseBought.
    /// </summary>
    private void SilverButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            if (SaleManager.IsSaleDay())
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.SilverPurchasePromo);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.SilverPurchasePromo.Name, "Purchase");
            }
            else
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.SilverPurchase);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.SilverPurchase.Name, "Purchase");
            }
        }
    }

    /// <summary>
    /// GoldPurchase has no promo variant, so the same product is requested on every day. Unlike the
    /// sale-aware handlers, the analytics event here is logged even when AVInAppUnity.Instance is
    /// null.
    /// </summary>
    private void GoldButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldPurchase);
        }
        Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldPurchase.Name, "Purchase");
    }

    /// <summary>
    /// Requests GoldLargePurchase on every day; its completion goes to OnCoinEPurchaseBought.
    /// </summary>
    private void GoldTwoButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldLargePurchase);
        }
        Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldLargePurchase.Name, "Purchase");
    }

    /// <summary>
    /// On a sale day it requests the promo product, otherwise the normal one. Both complete through
    /// OnCoinFPurchaseBought.
    /// </summary>
    private void GoldPack5OnClick(object sender, System.EventArgs e)
    {
        if (AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            if (SaleManager.IsSaleDay())
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldSuperLargePurchasePromo);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldSuperLargePurchasePromo.Name, "Purchase");
            }
            else
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GoldSuperLargePurchase);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GoldSuperLargePurchase.Name, "Purchase");
            }
        }
    }

    /// <summary>
    /// Starts the resources pack purchase. InitBuyResourcesPack also calls it after scrolling. The
    /// grant happens in OnCoinDPurchaseBought.
    /// </summary>
    private void ResourcesButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.DiamondPurchase);
        }
        Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.DiamondPurchase.Name, "Purchase");
    }

    /// <summary>
    /// The only gem pack with a promo variant; its completion goes to OnGemPack1Bought, which
    /// checks IsSaleDay again to choose the amount.
    /// </summary>
    private void GemPack1ButtonOnClick(object sender, System.EventArgs e)
    {
        if (AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            if (SaleManager.IsSaleDay())
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase1Promo);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase1Promo.Name, "Purchase");
            }
            else
            {
                AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase1);
                Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase1.Name, "Purchase");
            }
        }
    }

    /// <summary>
    /// Gem packs 2 to 4 each request their single product ID, regardless of sale day.
    /// </summary>
    private void GemPack2ButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase2);
        }
        Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase2.Name, "Purchase");
    }

    private void GemPack3ButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase3);
        }
        Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase3.Name, "Purchase");
    }

    private void GemPack4ButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }

        AudioManager.PlayMenuForward();

        if (AVInAppUnity.Instance != null)
        {
            AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.GemPurchase4);
        }
        Flurry.TrackEvent("InitiatedPurchase", AVInAppUnity.GemPurchase4.Name, "Purchase");
    }

    /// <summary>
    /// Acts only while IsPanelShowing() returns true and no tween is running. It hides the button
    /// right after calling Like, so the same visit cannot trigger Like twice.
    /// </summary>
    private void FacebookButtonOnClick(object sender, System.EventArgs e)
    {
        if (IsPanelShowing())
        {
            if (AnimatingMenu)
            {
                return;
            }

            AVFacebookUnity.Instance.Like();
            AudioManager.PlayMenuForward();

            NGUITools.SetActive(this.FacebookButton.gameObject, false);
            Flurry.TrackEvent("SocialLogin", "Facebook", "Platform", "More Coins", "Location");
        }
    }

    /// <summary>
    /// Posts a fixed message, grants 250 coins, sets TwitterLiked, refreshes the display and hides
    /// the button. The coins and flag are saved with SaveAll before the analytics event.
    /// </summary>
    private void TwitterButtonOnClick(object sender, System.EventArgs e)
    {
        if (IsPanelShowing())
        {
            if (AnimatingMenu)
            {
                return;
            }

            AVTwitterUnity.Instance.PostMessage("I'm playing Angry Gran Run on my phone! Get it at http://download.example/game #AngryGran");
            PlayerData.TwitterLiked = 1;
            PlayerData.Coins += 250;
            NMenuManager.Manager.UpdateMenuCoinDisplay();
            AudioManager.PlayShopUpgrade();
            AudioManager.PlayMenuForward();
            NGUITools.SetActive(this.TwitterButton.gameObject, false);

            PlayerData.SaveAll();
            Flurry.TrackEvent("SocialLogin", "Twitter", "Platform", "More Coins", "Location");
        }
    }

    /// <summary>
    /// Asks the store to restore earlier purchases; any rewards come back through the OnBought
    /// callbacks set in Awake.
    /// </summary>
    private void RestoreButtonOnClick(object sender, System.EventArgs e)
    {
        if (AnimatingMenu)
        {
            return;
        }

        AVInAppUnity.Instance.RestorePurchases();
        AudioManager.PlayMenuForward();

        Flurry.TrackEvent("RestorePurchasesMoreCoinsPressed");
    }

    /// <summary>
    /// Plays the back sound at once, but pops the menu only after the slide-out finishes, inside
    /// the finish action.
    /// </summary>
    private void BackButtonOnClick(object sender, System.EventArgs e)
    {
        if(AnimatingMenu)
        {
            return;
        }
        
        AudioManager.PlayMenuBack();

        StartCoroutine(AnimatedHide(() =>
        {
            NMenuManager.Manager.PopMenu();
        }));
    }

    /// <summary>
    /// Routes the device back key through the same handler, so it is also ignored while a tween
    /// runs.
    /// </summary>
    public override void OnBackButtonPressed()
    {
        BackButtonOnClick(null, null);
    }

    #endregion
    
    #region Public Methods

    #endregion

    #region Event Listeners
    /// <summary>
    /// Reward for the smallest coin pack, chosen by the day when the callback fires. On a sale day
    /// 1,000 coins becomes 10,999 (+9999); on other days it becomes 5,999 (+4999). The new total is
    /// copied to GameData.CoinsToSpend, the coin display is refreshed, and the total is saved.
    /// </summary>
    private void OnCoinAPurchaseBought()
    {
        if (SaleManager.IsSaleDay())
        {
            TrackPurchaseForUniqueUser(AVInAppUnity.BronzePurchasePromo);
            PlayerData.Coins += 9999; 
        }
        else
        {
            TrackPurchaseForUniqueUser(AVInAppUnity.BronzePurchase);
            PlayerData.Coins += 4999;
        }

        GameData.CoinsToSpend = PlayerData.Coins;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (4,999 Coins)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }

    /// <summary>
    /// Adds 75,000 coins on a sale day and 50,000 otherwise. The amount depends on the day the
    /// callback runs, not on which of the two products was requested.
    /// </summary>
    private void OnCoinBPurchaseBought()
    {
        if (SaleManager.IsSaleDay())
        {
            TrackPurchaseForUniqueUser(AVInAppUnity.SilverPurchasePromo);
            PlayerData.Coins += 75000;
            Flurry.TrackEvent("PurchaseMade (50,000 Coins Promo)", PlayerData.NumTimesPlayedBracketed, "Total Runs");

        }
        else
        {
            TrackPurchaseForUniqueUser(AVInAppUnity.SilverPurchase);
            PlayerData.Coins += 50000;
            Flurry.TrackEvent("PurchaseMade (50,000 Coins)", PlayerData.NumTimesPlayedBracketed, "Total Runs");

        }

        GameData.CoinsToSpend = PlayerData.Coins;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
    }

    /// <summary>
    /// Adds 300,000 coins; the steps after the grant follow the same order as the other coin
    /// handlers.
    /// </summary>
    private void OnCoinCPurchaseBought()
    {
        TrackPurchaseForUniqueUser(AVInAppUnity.GoldPurchase);
        PlayerData.Coins += 300000;
        GameData.CoinsToSpend = PlayerData.Coins;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (300,000 Coins)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }


    /// <summary>
    /// Resources pack reward, guarded by a PlayerPrefs flag. The first completion grants the pack
    /// and sets the flag to 1 before saving, so later completions return at once without granting
    /// again. The pack adds 150,000 coins, unlocks two skins, selects skin 6, and adds 2 each of
    /// DoubleJump, Resurrection, Boost and SuperBoost; for example, 1 Boost becomes 3.
    /// </summary>
    private void OnCoinDPurchaseBought()
    {
        if (PlayerPrefs.GetInt("somegreatkey", 0) == 1)
        {
            return;
        }
        TrackPurchaseForUniqueUser(AVInAppUnity.DiamondPurchase);
        PlayerData.Coins += 150000;
        GameData.CoinsToSpend = PlayerData.Coins;
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SkinFUnlocked = 1;
        PlayerData.SkinGUnlocked = 1;
        PlayerData.SkinSelected = 6;
        PlayerData.DoubleJump += 2;
        PlayerData.Resurrection += 2;
        PlayerData.Boost += 2;
        PlayerData.SuperBoost += 2;
        AudioManager.PlayShopUpgrade();
        // Set before SaveAll, so the flag is stored together with the rewards.
        PlayerPrefs.SetInt("somegreatkey", 1);
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (Resources Pack)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
        AVMsgBox.Show("Resources Pack", "Now you've bought the Resources Pack, you've been equipped with the Penguin Costume!");
    }

    /// <summary>
    /// Adds 1,000,000 coins for GoldLargePurchase.
    /// </summary>
    private void OnCoinEPurchaseBought()
    {
        TrackPurchaseForUniqueUser(AVInAppUnity.GoldLargePurchase);
        PlayerData.Coins += 1000000;
        GameData.CoinsToSpend = PlayerData.Coins;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (1,000,000 Coins)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }

    /// <summary>
    /// Adds 2,200,000 coins for either the normal or the promo version of the largest pack.
    /// </summary>
    private void OnCoinFPurchaseBought()
    {
        TrackPurchaseForUniqueUser(AVInAppUnity.GoldSuperLargePurchase);
        PlayerData.Coins += 2200000;
        GameData.CoinsToSpend = PlayerData.Coins;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (2,200,000 Coins)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }

    /// <summary>
    /// Adds 50 gems on a sale day and 30 otherwise; for example, 10 gems becomes 60 or 40. Gem
    /// handlers mirror the total into GameData.GemsToSpend and still call UpdateMenuCoinDisplay.
    /// </summary>
    private void OnGemPack1Bought()
    {
        if (SaleManager.IsSaleDay())
        {
            TrackPurchaseForUniqueUser(AVInAppUnity.GemPurchase1Promo);
            PlayerData.Gems += 50;
            Flurry.TrackEvent("PurchaseMade (50 Gems Promo)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
        }
        else
        {
            TrackPurchaseForUniqueUser(AVInAppUnity.GemPurchase1);
            PlayerData.Gems += 30;
            Flurry.TrackEvent("PurchaseMade (50 Gems)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
        }

        GameData.GemsToSpend = PlayerData.Gems;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
    }

    /// <summary>
    /// Gem packs 2, 3 and 4 add fixed amounts of 150, 450 and 1500 gems, with no sale variant.
    /// </summary>
    private void OnGemPack2Bought()
    {
        TrackPurchaseForUniqueUser(AVInAppUnity.GemPurchase2);
        PlayerData.Gems += 150;
        GameData.GemsToSpend = PlayerData.Gems;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (150 Gems)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }

    private void OnGemPack3Bought()
    {
        TrackPurchaseForUniqueUser(AVInAppUnity.GemPurchase3);
        PlayerData.Gems += 450;
        GameData.GemsToSpend = PlayerData.Gems;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (450 Gems)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }

    private void OnGemPack4Bought()
    {
        TrackPurchaseForUniqueUser(AVInAppUnity.GemPurchase4);
        PlayerData.Gems += 1500;
        GameData.GemsToSpend = PlayerData.Gems;
        AudioManager.PlayShopUpgrade();
        NMenuManager.Manager.UpdateMenuCoinDisplay();
        PlayerData.SaveAll();
        Flurry.TrackEvent("PurchaseMade (1500 Gems)", PlayerData.NumTimesPlayedBracketed, "Total Runs");
    }

    #endregion

    #region Public Methods

    #endregion

    #region Private Methods
    /// <summary>
    /// Logs an "Initial Purchase" event only the first time any purchase completes on this device.
    /// The first call finds no "UniqueSale" key, stores it and logs the run count and app-open
    /// count; every later call finds the key and does nothing.
    /// </summary>
    private void TrackPurchaseForUniqueUser(AVInAppID purchaseID)
    {
        if (!PlayerPrefs.HasKey("UniqueSale"))
        {
            PlayerPrefs.SetInt("UniqueSale", 1);
            Flurry.TrackEvent("Initial Purchase", PlayerData.NumTimesPlayed.ToString(), "Runs up to that point",
                PlayerPrefs.GetInt("NumTimesOpenedApp", 0).ToString(), "App opens");
        }
    }
    #endregion

    #region Overrides
    /// <summary>
    /// string.Format with no arguments returns "More Coins" unchanged.
    /// </summary>
    public override string ToString()
    {
        return string.Format("More Coins");
    }
    #endregion

    /// <summary>
    /// Serializable bundle of one product button's widgets and its PriceLabel. SetAsSale and
    /// SetAsNormal toggle the sale widgets and move the labels. The class has no MonoBehaviour
    /// base, so its price-wait coroutine runs on NMenuManager.Manager instead.
    /// </summary>
    [System.Serializable]
    public class IAPButton
    {
        public ButtonEventHandler ButtonHandler;
        public UILabel ProductRewardAmountLabel;
        public UILabel ProductOriginalAwardLabel;
        public UITexture ProductOriginalStrikethrough;
        public GameObject OfferBadgeParent;
        public UILabel OfferBadgeAmount;
        public UISprite OfferBadgeBackground;
        public PriceLabel priceLabel;
        public UILabel CountdownLabel;
        public UILabel LimitedOfferLabel;
        /// <summary>
        /// When false, neither style moves the price label; Show sets it false for the resources
        /// pack.
        /// </summary>
        public bool AdjustPriceLabelPosition = true;

        /// <summary>
        /// Sale styling. The reward label moves to y=10 (normal is -5) and shows the promo Display
        /// if a promo ID exists, else the normal Display. The price label moves to y=14.5 (normal
        /// is -5.5). The limited-offer, countdown, badge, original-award and strikethrough widgets
        /// are each shown when assigned.
        /// </summary>
        public void SetAsSale()
        {
            if (ProductRewardAmountLabel != null)
            {
                ProductRewardAmountLabel.transform.localPosition = new Vector3(-170, 10, -1);
                if (priceLabel.PromoIAPID != null)
                {
                    ProductRewardAmountLabel.text = priceLabel.PromoIAPID.Display;
                }
                else
                {
                    ProductRewardAmountLabel.text = priceLabel.IAPID.Display;
                }
            }
            else
            {
                // Logged instead of thrown, so the remaining widgets are still styled when the
                // reward label is missing.
                AVDebug.LogWarning("ProductRewardAmountLabel is null for: " + this.ButtonHandler.gameObject.name);
            }

            if (AdjustPriceLabelPosition)
            {
                priceLabel.label.transform.localPosition = new Vector3(180, 14.5f, -1);
            }

            if (LimitedOfferLabel != null)
            {
                NGUITools.SetActive(LimitedOfferLabel.gameObject, true);
            }

            if (CountdownLabel != null)
            {
                NGUITools.SetActive(CountdownLabel.gameObject, true);
            }

            if(OfferBadgeParent != null)
            {
                NGUITools.SetActive(OfferBadgeParent, true);
            }

            if(ProductOriginalAwardLabel != null)
            {
                NGUITools.SetActive(ProductOriginalAwardLabel.gameObject, true);
            }

            if (ProductOriginalStrikethrough != null)
            {
                NGUITools.SetActive(ProductOriginalStrikethrough.gameObject, true);
            }

            if (priceLabel.label != null)
            {
                // Started on the menu manager; it writes "BUY" and then replaces it with the price
                // once that price is known.
                NMenuManager.Manager.StartCoroutine(WaitForIncomingPrice());
            }
        }

        /// <summary>
        /// Normal styling, the reverse of SetAsSale: it puts the labels back at their lower
        /// positions, shows the normal Display and hides every sale widget that is assigned. With
        /// no IAPID it only writes "BUY" to the price label and skips everything else, including
        /// the price wait.
        /// </summary>
        public void SetAsNormal()
        {
            if (priceLabel.IAPID == null)
            {
                priceLabel.label.text = "BUY";
                AVDebug.LogWarning("IAPID was null??????");
            }
            else
            {
                if (ProductRewardAmountLabel != null)
                { // special null check for gold 5
                    ProductRewardAmountLabel.transform.localPosition = new Vector3(-170, -5, -1);
                    ProductRewardAmountLabel.text = priceLabel.IAPID.Display;
                }

                if (priceLabel.label != null && AdjustPriceLabelPosition)
                {
                    priceLabel.label.transform.localPosition = new Vector3(180, -5.5f, -1);
                }

                try
                {
                    // Temp null check for gold 5
                    if (LimitedOfferLabel != null)
                    {
                        NGUITools.SetActive(LimitedOfferLabel.gameObject, false);
                    }
                }
                catch(System.Exception e)
                {

                }


                if (CountdownLabel != null)
                {
                    NGUITools.SetActive(CountdownLabel.gameObject, false);
                }
            
                if(OfferBadgeParent != null)
                {
                    NGUITools.SetActive(OfferBadgeParent, false);
                }

                if(ProductOriginalAwardLabel != null)
                {
                    NGUITools.SetActive(ProductOriginalAwardLabel.gameObject, false);
                }      
                        
                if (ProductOriginalStrikethrough != null)
                {
                    NGUITools.SetActive(ProductOriginalStrikethrough.gameObject, false);
                }

                if (priceLabel.label != null)
                {
                    NMenuManager.Manager.StartCoroutine(WaitForIncomingPrice());
                }
            }
        }

        /// <summary>
        /// Picks the promo price only when it is a sale day and a promo ID exists; otherwise it
        /// uses the normal price. It shows "BUY" until the chosen Price string is non-empty,
        /// checking once per frame.
        /// </summary>
        private IEnumerator WaitForIncomingPrice()
        {   
            if(SaleManager.IsSaleDay() && priceLabel.PromoIAPID != null)
            {
                priceLabel.label.text = "BUY";
                while (priceLabel.PromoIAPID.Price == string.Empty)
                {
                    yield return new WaitForEndOfFrame();
                }

                priceLabel.label.text = priceLabel.PromoIAPID.Price;
            }
            else
            {
                priceLabel.label.text = "BUY";
                while (priceLabel.IAPID.Price == string.Empty)
                {
                    yield return new WaitForEndOfFrame();
                }

                priceLabel.label.text = priceLabel.IAPID.Price;
            }

            
        }
    }

    /// <summary>
    /// Links a price UILabel to a normal and an optional promo store product; IAPButton reads these
    /// IDs for its display text and prices.
    /// </summary>
    [System.Serializable]
    public class PriceLabel
    {
        public UILabel label;
        public AVInAppID IAPID;
        public AVInAppID PromoIAPID;

        /// <summary>
        /// Writes the current price at once, with no waiting. It uses the promo price on a sale day
        /// when a promo ID exists, and falls back to "BUY" when the chosen price is still empty. It
        /// does nothing when no label is assigned.
        /// </summary>
        public void SetPrice()
        {
            if (label != null)
            {
                if (SaleManager.IsSaleDay() && PromoIAPID != null)
                {
                    label.text = PromoIAPID.Price;
                }
                else
                {
                    label.text = IAPID.Price;
                }

                if(label.text == string.Empty)
                {
                    label.text = "BUY";
                }
            }
        }
    }
}
