using UnityEngine;

public class InAppPurchaseHandler : MonoBehaviour
{
    /// <summary>
    /// Static flag: only the first handler persists across scenes, and later copies are destroyed
    /// in Start.
    /// </summary>
    private static bool objCreated = false;

    // Use this for initialization
    void Start ()
    {
        
        if (!objCreated)
        {
            DontDestroyOnLoad(gameObject);
            objCreated = true;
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

    /// <summary>
    /// Maps a button id to a store product id. Ids 0 to 4 start a purchase; 5 or any other id does
    /// nothing.
    /// </summary>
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

    public void purchaseRemoveAdds()
    {   
    }
}
