using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persists across scenes. Counts wins and fails for each level in PlayerPrefs and picks an offer
/// or a notification after a level.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public LevelBasedPopUp[] LevelPopUpDeail;
    public PopUpGrahics popupgraphics;
    /// <summary>
    /// Static, so it outlives scene loads. The first LevelManager to wake keeps itself and every
    /// later copy destroys itself.
    /// </summary>
    static bool ObjCreated = false;

    [System.Serializable]
    public class LevelBasedPopUp
    {
        public int Level_Number;
        public bool ShowPopUp;
        public float WinLoss_Ratio;
        public bool ShowCashPopUp;
        public float CashProbability;
        public InAppsforLevel Cash;
        public bool ShowCoinPopUp;
        public float CoinProbability;
        public InAppsforLevel Coin;
        public float NotificationProbability;
        public bool ShowNotification;
        public Notifications NotificatonDetails;
    }


    [System.Serializable]
    public class InAppsforLevel
    {
        public string BundleID;
        public int Amount;
        public InappType type;
    }




    [System.Serializable]
    public class Notifications
    {
        public int NotificationTime;
        public string NotificationMessage;
        public string AwardedItem_Prefs;
        public int AwardedItemAmount;
    }

    [System.Serializable]
    public class PopUpGrahics
    {
        public GameObject PopUp;
        public Text PopUpMessage;
        public Text Price;
        public Text Description;
        public Text Title;
        public Button Buy;
        public Button Cancel;

    }
    public enum InappType
    {
        Consumable,
        NonConsumable
    }

    #region Insatance Game Manager 

    protected static LevelManager _instance;
    /// <summary>
    /// Returns the instance of this singleton.
    /// </summary>
    public static LevelManager Instance
    {
        get
        {
            // Found in the scene on first access and cached. Stays null if no LevelManager exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<LevelManager>();
            }
            return _instance;
        }
    }

    #endregion


    #region game creation
    void Awake()
    {
        if (ObjCreated == false)
        {
            DontDestroyOnLoad(this.gameObject);
            ObjCreated = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region Post Win and Failure
    public void PostAWin(int CurrentLevel)
    {
        // Stored under keys such as "Level_3_Win". A missing key reads as 0, so the first win
        // stores 1.
        PlayerPrefs.SetInt("Level_" + CurrentLevel + "_Win", PlayerPrefs.GetInt("Level_" + CurrentLevel + "_Win") + 1);
    }

    public void PostAFail(int CurrentLevel)
    {
        PlayerPrefs.SetInt("Level_" + CurrentLevel + "_Fail", PlayerPrefs.GetInt("Level_" + CurrentLevel + "_Fail") + 1);
    }

    public float GetWinFailRatio(int CurrentLevel)
    {
        float ratio = 0;

        if (PlayerPrefs.GetInt("Level_" + CurrentLevel + "_Fail") > 0)
        {
            // The cast to float comes before dividing, so 3 wins over 2 fails gives 1.5 rather
            // than 1. The ratio is stored only when there is at least one fail.
            ratio = (float)PlayerPrefs.GetInt("Level_" + CurrentLevel + "_Win") / (PlayerPrefs.GetInt("Level_" + CurrentLevel + "_Fail"));
            PlayerPrefs.SetFloat("WinLostRatio_Level_" + CurrentLevel, ratio);
        }
        else
        {
            // With no fails yet, the ratio counts as 1 whatever the win count, which avoids
            // dividing by zero.
            ratio = 1.0f;
        }

        return ratio;

    }

    public void InAppPopUpOnGameOver(string BundleID)
    {
        popupgraphics.Price.text = AdsManager.Instance.GetSkuPrice(BundleID);
        popupgraphics.Buy.onClick.RemoveAllListeners();
        popupgraphics.Buy.onClick.AddListener(() => AdsManager.Instance.PurchaseProduct(BundleID));
        popupgraphics.PopUp.SetActive(true);
    }

    public void OnCancel()
    {
        popupgraphics.PopUp.SetActive(false);
    }

    /// <summary>
    /// Level is 1-based. LevelPopUpDeail[Level - 1] holds its settings.
    /// </summary>
    public void LevelPopUpManager(int Level)
    {
        if (LevelPopUpDeail[Level - 1].ShowPopUp && GetWinFailRatio(Level) > LevelPopUpDeail[Level - 1].WinLoss_Ratio)
        {
            // Each probability is scaled by 10 and the three form back-to-back slots. For example,
            // coin 0.3, cash 0.2 and notification 0.5 give Range(1, 11), so 1-3 is coin, 4-5 is
            // cash and 6-10 is notification. The int upper bound is exclusive, hence the +1.
            int ChanceofAccurance = UnityEngine.Random.Range(1, (int)((LevelPopUpDeail[Level - 1].CoinProbability * 10) + (LevelPopUpDeail[Level - 1].CashProbability * 10) + (LevelPopUpDeail[Level - 1].NotificationProbability * 10) + 1));
            Debug.Log("ChanceofAccurance =" + ChanceofAccurance);

            if (ChanceofAccurance >= 1 && ChanceofAccurance <= (LevelPopUpDeail[Level - 1].CoinProbability * 10))
            {
                Debug.Log(LevelPopUpDeail[Level - 1].Coin.BundleID);// Show Coin Offer
                if (LevelPopUpDeail[Level - 1].ShowCoinPopUp)
                {
                    InAppPopUpOnGameOver(LevelPopUpDeail[Level - 1].Coin.BundleID);
                }
            }
            else if (ChanceofAccurance > (LevelPopUpDeail[Level - 1].CoinProbability * 10) && ChanceofAccurance <= (LevelPopUpDeail[Level - 1].CoinProbability * 10) + (LevelPopUpDeail[Level - 1].CashProbability * 10))
            {
                Debug.Log(LevelPopUpDeail[Level - 1].Cash.BundleID);// show Cash Offer
                if (LevelPopUpDeail[Level - 1].ShowCashPopUp)
                {
                    InAppPopUpOnGameOver(LevelPopUpDeail[Level - 1].Cash.BundleID);
                }
            }
            else
            {
                // Any roll past the coin and cash slots lands here.
                if (LevelPopUpDeail[Level - 1].ShowNotification)
                    LocalNotifications(Level);// Local Notifications
            }

        }
    }

    #endregion

    #region LocalNotifications
    public void LocalNotifications(int Level)
    {

    }
    #endregion

    #region Social Sharing
    public void SocialSharing()
    {

    }
    #endregion




}
