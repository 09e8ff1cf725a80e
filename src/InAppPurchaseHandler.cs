/*
 * Turns purchase button ids into store product ids and sends them to AdsManager. On AdsManager's
 * success callback it either adds a coin pack through GameController's storeManager or turns ads
 * off, then passes the id to InAppCustomEvents. Only the first instance survives scene loads and
 * subscribes to the callback.
 */
using UnityEngine;

public class InAppPurchaseHandler : MonoBehaviour
{
    /// <summary>
    /// Coins of each pack, by the ids PurchasePressed takes: 0 is cp_1, 1 is cp_2, 2 is cp_3.
    /// </summary>
    public int[] packCoins;

    private static bool objCreated = false;

    // Use this for initialization
    void Start ()
    {
        
        // Later copies, such as one in a reloaded scene, destroy themselves, so this class
        // subscribes purchaseSucceed at most once.
        if (!objCreated)
        {
            DontDestroyOnLoad(gameObject);
            objCreated = true;
            if (AdsManager.Instance)
                AdsManager.Instance.OnPurchaseSucceedCallBack += purchaseSucceed;
        }
        else
        {
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void PurchasePressed(int id)
    {
        print("pressed " + id);
        switch (id)
        {
            case 0:
                AdsManager.Instance.PurchaseProduct("cp_1");
                break;
            case 1:
                AdsManager.Instance.PurchaseProduct("cp_2");
                break;
            case 2:
                AdsManager.Instance.PurchaseProduct("cp_3");
                break;
            // Id 3 requests cp_3 just like id 2; id 5 and unlisted ids request nothing.
            case 3:
                AdsManager.Instance.PurchaseProduct("cp_3");
                break;
            case 4:
                AdsManager.Instance.PurchaseProduct("remove_ads");
                break;
            case 5:
                break;
        }
    }

    void purchaseSucceed(string sku)
    {
        // Maps the sku back to an index; IndexOf returns the first match, so cp_3 is found at 2,
        // never 3, and a cp_3 purchase adds packCoins[2] and is reported as id 2.
        int id = System.Array.IndexOf(new string[] { "cp_1", "cp_2", "cp_3", "cp_3", "remove_ads" }, sku);
        if (id == 4)
            purchaseRemoveAdds();
        else
            Singleton<GameController>.Instance.storeManager.addCoins(packCoins[id]);

        if (Singleton<GameController>.Instance.ref_inAPpCustomeEvents != null)
            Singleton<GameController>.Instance.ref_inAPpCustomeEvents.PurchaseSuccesCallBackToUI(id);
    }

    public void purchaseRemoveAdds()
    {   
        PlayerPrefs.SetString("RemoveAds", "true");
        AdsManager.Instance.HideBanner();
    }
}
