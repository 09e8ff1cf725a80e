/*
 * Keeps one object alive across scenes that runs in-app billing through OpenIAB and shows banner,
 * interstitial and rewarded video ads from Appodeal and Chartboost. Start maps the product SKUs,
 * initializes billing, then starts both ad networks and registers this object for Appodeal
 * rewarded video callbacks. Billing results arrive through OpenIAB events hooked in OnEnable: once
 * billing is supported the inventory is queried, its prices are cached for GetSkuPrice, and
 * purchases are forwarded to OnPurchaseSucceedCallBack. The AdsPlacement methods send game moments
 * to one of two interstitial strategies, and banner and interstitial display is skipped when the
 * "RemoveAds" preference holds "true".
 */
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;
using OnePF;
using UnityEngine;


public class AdsManager : MonoBehaviour, AppodealAds.Unity.Common.IRewardedVideoAdListener, AdsPlacement
{
    protected static AdsManager _instance = null;
	
	public static AdsManager Instance
	{
		get
		{
			// The first read searches the scene and caches what it finds, so later reads skip the
			// search; if nothing is found, null is returned and the search repeats on the next
			// read.
			if (_instance == null)
			{
				_instance = FindObjectOfType<AdsManager>();
				
			}

			return _instance;
		}
	}	
	
	public delegate void OnPurchaseSucceed(string sku);
	public event OnPurchaseSucceed OnPurchaseSucceedCallBack;	
    
    /// <summary>
    /// Raised from onRewardedVideoFinished with the amount and type stored by ShowRewardedVideo,
    /// not with the values the ad network reports.
    /// </summary>
    public delegate void OnRewardedVideo(int _valueOfReward, string _rewardAmountType);
    public event OnRewardedVideo OnRewardedVideoCallBack;

    [Header("Appodeal ID")]
    public string appkey;

    [Header("Chartboost IDs")]
    public string AppID;

    public string AppSignature;

    [Header("Base64 key")]
    public string base64Key;

    private bool _isInitialized;
	private Inventory _inventory;

    /// <summary>
    /// Static, so it survives scene loads: the first instance to wake keeps itself across scenes,
    /// and any later copy destroys itself.
    /// </summary>
    private static bool ObjCreated = false;
	
	/// <summary>
	/// Filled by queryInventorySucceededEvent in the order cp_1, cp_2, cp_3, so indices 0 to 2
	/// match those SKUs in GetSkuPrice.
	/// </summary>
	private List<string> skuDetails = new List<string>();
	/// <summary>
	/// Set by ShowRewardedVideo and read back when the video finishes.
	/// </summary>
	[HideInInspector]public int rewardAmount;
    [HideInInspector]public string rewardAmountType = "rewardType";

    private void Awake()
    {
        if (!ObjCreated)
        {
            DontDestroyOnLoad(gameObject);
            ObjCreated = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    #region Unity Events

    /// <summary>
    /// These subscriptions pair with the removals in OnDisable, so a disabled or destroyed copy
    /// stops receiving billing events.
    /// </summary>
    void OnEnable()
    {
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
    void OnDisable()
    {
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void Start()
    {
        // Each product id maps to the same id in the Google store, so the rest of the code can
        // pass these names straight to OpenIAB.
        OpenIAB.mapSku("remove_ads", OpenIAB_Android.STORE_GOOGLE, "remove_ads");
        OpenIAB.mapSku("cp_1", OpenIAB_Android.STORE_GOOGLE, "cp_1");
        OpenIAB.mapSku("cp_2", OpenIAB_Android.STORE_GOOGLE, "cp_2");
        OpenIAB.mapSku("cp_3", OpenIAB_Android.STORE_GOOGLE, "cp_3");
	
		// billingSupportedEvent also sets this flag; here it keeps initialization from running
		// twice for this instance.
		if (!_isInitialized) {
			InitilaizeOpenIAB();
			_isInitialized = true;
		}
		AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck();
		
		StartChartboost();
        // The rewarded callbacks are registered after initialize, so onRewardedVideoFinished on
        // this object receives completed videos.
        AppodealAds.Unity.Api.Appodeal.initialize(appkey, AppodealAds.Unity.Api.Appodeal.BANNER | AppodealAds.Unity.Api.Appodeal.INTERSTITIAL | AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
        AppodealAds.Unity.Api.Appodeal.setRewardedVideoCallbacks(this);
    }
    #endregion
    #region Initialization
    
    private void InitilaizeOpenIAB()
    {
        // All three store entries receive the same key from the inspector.
        string key1 = base64Key;
        string key2 = base64Key;
        string key3 = base64Key;
		
		var options = new Options();
		// Timeouts are in milliseconds: 60 seconds for the inventory check and 10 seconds for
		// store discovery. The inventory is not checked during init; billingSupportedEvent
		// requests it explicitly instead.
		options.checkInventoryTimeoutMs = 60000;
        options.discoveryTimeoutMs = 10000;
        options.checkInventory = false;
        options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        options.prefferedStoreNames = new[] {OpenIAB_Android.STORE_GOOGLE};
        options.availableStoreNames = new[] {OpenIAB_Android.STORE_GOOGLE};
        options.storeKeys = new Dictionary<string, string> {
            {OpenIAB_Android.STORE_GOOGLE, key1},
            {OpenIAB_Android.STORE_YANDEX, key2},
            {OpenIAB_Android.STORE_SLIDEME, key3}
        };
        // The installer is tried first, but the preferred and available lists limit the choice to
        // the Google store.
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        
        OpenIAB.init(options);
    }   

    #endregion

	#region Billing

	public void PurchaseProduct(string sku)
	{
	    // The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent; the
	    // empty string is passed as the payload.
	    OpenIAB.purchaseProduct(sku, string.Empty);
	}
	
	public void ConsumeProduct(string sku)
	{
	    // Consumes only what the last successful inventory query reported as owned; before any
	    // query succeeds, or for a SKU that is not owned, nothing happens.
	    if(_inventory != null && _inventory.HasPurchase(sku)) OpenIAB.consumeProduct(_inventory.GetPurchase(sku));
	}

    public void QueryInventory(string sku)
    {
        // The result replaces _inventory and adds prices through queryInventorySucceededEvent.
        OpenIAB.queryInventory(new string[] {sku});
    }
    #endregion
	#region Ads

    public void ShowBanner()
    {
        // Any stored value other than exactly "true", including a missing key, lets the banner
        // show.
        if (PlayerPrefs.GetString("RemoveAds").Equals("true")) {return;}
        if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.BANNER))
        {
            // Anchored at the bottom; nothing is shown if no banner has loaded yet.
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM);
        }
    }

    public void HideBanner()
    {
        AppodealAds.Unity.Api.Appodeal.hide(AppodealAds.Unity.Api.Appodeal.BANNER);
    }

	private void ShowInterstitial()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true")) {return;}
        if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
        {
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
        }
    }
    
    public void ShowRewardedVideo(int reward, string rewardType)
    {
        if(AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO))
        {
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
            // The reward values are stored only when a video is actually shown; if none is loaded,
            // the call does nothing and the previous values remain.
            rewardAmount = reward;
            rewardAmountType = rewardType;
        }
    }   

    public bool HasRewardedVideo()
    {
        if(AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO))
        {
            return true;
        }
        return false;
    }

    public void onRewardedVideoLoaded()
    {

    }

    public void onRewardedVideoFailedToLoad()
    {

    }

    public void onRewardedVideoShown()
    {

    }

    public void onRewardedVideoClosed()
    {

    }

    public void onRewardedVideoFinished(int amount, string name)
    {
        // The network's amount and name are ignored: after ShowRewardedVideo(50, "coins"),
        // listeners receive 50 and "coins" whatever the ad reports.
        if(OnRewardedVideoCallBack != null)
        {
            OnRewardedVideoCallBack(rewardAmount, rewardAmountType);
        }
    }

    public void onRewardedVideoClosed(bool Finished)
    {

    }
    #endregion

    #region ChartBoost

    private void StartChartboost()
    {
        Chartboost.CreateWithAppId(AppID, AppSignature); 
        // Auto caching plus the explicit cache calls prepare ads for the default location; the
        // close handler caches again so a later interstitial can be shown.
        Chartboost.setAutoCacheAds(true);
		
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheRewardedVideo(CBLocation.Default);
        Chartboost.didCloseInterstitial += Chartboost_didCloseInterstitial;
    }

    private void Chartboost_didCloseInterstitial(CBLocation obj)
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        print("CloseChartBoost_Interstitial");
    }

    private void ShowChartBoost_Interstitial()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true")) {return;}
        // Shown without checking whether Chartboost reports an interstitial cached.
        Chartboost.showInterstitial(CBLocation.Default);
        print("ShowChartBoost_Interstitial");
    }


    private bool HasChartBoostInterstitial()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            return true;
        }
        return false;
    }

    #endregion

    #region SpecialAds
    /// <summary>
    /// Appodeal comes first: its interstitial is shown when loaded, otherwise Chartboost is asked
    /// to show one without checking its cache.
    /// </summary>
    void SpecialAds_AppodealPriority()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true")) {return;}
        if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
        {
            AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
        }
        else
        {
            Chartboost.showInterstitial(CBLocation.Default);
            print("ShowChartBoost_Interstitial");
        }

    }

	void SpecialAds_ChartboostPriority()
	{
        if (PlayerPrefs.GetString("RemoveAds").Equals("true")) {return;}
        // The coroutine shows a Chartboost interstitial at once and, if none is visible two
        // seconds later, falls back to a loaded Appodeal interstitial; the random branch below
        // still runs in this same call.
        StartCoroutine("chartboostCouroutine");

        // Range with int arguments excludes the upper bound, so the result is 0 or 1, an even
        // split between the two networks.
        int randomNumber = UnityEngine.Random.Range(0,2);
        if(randomNumber == 0)
        {
            Chartboost.showInterstitial(CBLocation.Default);
            print("ShowChartBoost_Interstitial");
        }
        else
        {
            if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
            {
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
            }
        }
	}

    IEnumerator chartboostCouroutine()
    {
        Debug.Log("Chartboost working");
        Chartboost.showInterstitial(CBLocation.Default);
        // The wait gives Chartboost time to display before its visibility is checked.
        yield return new WaitForSeconds(2.0f);
        if (!Chartboost.isAnyViewVisible())
        {
            if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
        }
    }

	void SpecialAds_RandomPriority()
	{
        if (PlayerPrefs.GetString("RemoveAds").Equals("true")) {return;}
        // Same 0-or-1 split, but each branch shows only an ad that its network reports ready, so
        // neither network may show anything.
        int randomNumber = UnityEngine.Random.Range(0,2);
		if(randomNumber == 0)
		{
			if(Chartboost.hasInterstitial(CBLocation.Default))
			{
                Chartboost.showInterstitial(CBLocation.Default);
			}
		}
		else
		{
            if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
            {
                AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
            }
		}
	}
    
    #endregion

    #region Events

	void billingSupportedEvent()
	{
		// Marks billing as ready, then asks for all four products so prices and ownership become
		// available.
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
		
		OpenIAB.queryInventory(new string[] {"remove_ads", "cp_1", "cp_2", "cp_3"});
	}
	
	void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	public string GetSkuPrice(string skuName) {
		// The index follows the order in which queryInventorySucceededEvent adds prices: "cp_2"
		// with at least two prices stored returns the second one. Any other SKU, including
		// "remove_ads", or a list not yet filled falls back to "$0.99".
		if (skuName.Equals ("cp_1") && skuDetails.Count > 0) {return skuDetails [0];} 
        else if (skuName.Equals ("cp_2") && skuDetails.Count > 1) {return skuDetails [1];} 
        else if (skuName.Equals ("cp_3") && skuDetails.Count > 2) {return skuDetails [2];} 

        return "$0.99";
	}
	
	void queryInventorySucceededEvent(Inventory inventory)
	{
        _inventory = inventory;
        if(_inventory != null)
        {
			// A SKU with no details still adds a fallback entry, so indices 0, 1 and 2 stay
			// aligned with cp_1, cp_2 and cp_3.
			if(_inventory.GetSkuDetails("cp_1") != null)
			{
				skuDetails.Add(_inventory.GetSkuDetails("cp_1").Price);
			} else {
				skuDetails.Add("$0.99");
			}

			if(_inventory.GetSkuDetails("cp_2") != null)
			{
				skuDetails.Add(_inventory.GetSkuDetails("cp_2").Price);
			} else {
				skuDetails.Add("$0.99");
			}

			if(_inventory.GetSkuDetails("cp_3") != null)
			{
				skuDetails.Add(_inventory.GetSkuDetails("cp_3").Price);
			} else {
				skuDetails.Add("$0.99");
			}
        }
	}
	
	void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
	}

	void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase.Sku);
		
        if (OnPurchaseSucceedCallBack != null)
        {
            OnPurchaseSucceedCallBack(purchase.Sku);
        }
		// Listeners receive the SKU first. The inventory is then queried again with no SKU list,
		// and _inventory reflects the new purchase once that query succeeds.
		OpenIAB.queryInventory();
	}

	void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
	}

	void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}
	
	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
    #endregion

    #region AdsPlacement
    /// <summary>
    /// Pause, completion, replay, main menu, next and loading use the Appodeal-first strategy; game
    /// failure, more games, settings and exit use the Chartboost strategy.
    /// </summary>
    public void OnGamePause()
    {
        SpecialAds_AppodealPriority();
    }

    public void OnGameComplete()
    {
        SpecialAds_AppodealPriority();
    }

    public void OnGameFail()
    {
        SpecialAds_ChartboostPriority();
    }

    public void OnMoreGames()
    {
        SpecialAds_ChartboostPriority();
    }

    public void OnSettings()
    {
        SpecialAds_ChartboostPriority();
    }

    public void OnReplayButton()
    {
        SpecialAds_AppodealPriority();
    }

    public void OnMainMenuButton()
    {
        SpecialAds_AppodealPriority();
    }

    public void OnNextButton()
    {
        SpecialAds_AppodealPriority();
    }

    public void OnLoadingGameplay()
    {
        SpecialAds_AppodealPriority();
    }

    public void OnExit()
    {
        SpecialAds_ChartboostPriority();
    }
    #endregion
}
