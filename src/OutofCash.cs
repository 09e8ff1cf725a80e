/*
 * Offers a rewarded video when the player is out of coins: while enabled it listens for the ads
 * manager's reward callback and greys the video button if no ad is ready, and a reward restores
 * time scale and adds 100 coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OutofCash : MonoBehaviour {

    public Image videoBtn;
    public GameObject ref_POP;

    void OnEnable ( )
    {
        if ( AdsManager.Instance )
        {
            AdsManager.Instance.OnRewardedVideoCallBack += GetCoins;
        }

        if ( isAddAvailable ( ) )
        {
            videoBtn.color = Color.white;
        }
        else
        {
            videoBtn.color = Color.grey;
        }
    }

    void Start ( ) {
	}

    /// <summary>
    /// Unsubscribing here, paired with OnEnable, stops a hidden popup from granting coins.
    /// </summary>
    void OnDisable()
    {
        if ( AdsManager.Instance )
        {
            AdsManager.Instance.OnRewardedVideoCallBack -= GetCoins;
        }
    }

    /// <summary>
    /// The cash and type arguments are ignored; the grant is always the fixed 100 in
    /// videoCompleteCB.
    /// </summary>
    void GetCoins ( int cash ,string type)
    {
        videoCompleteCB ( );
    }

    public void WatchVideo()
    {
        // With no ads manager or no loaded video, a tap does nothing.
        if ( !isAddAvailable ( ) ) return;

        AdsManager.Instance.ShowRewardedVideo ( 100 ,"addCoins");

    }

    public void videoCompleteCB ( )
    {
        Time.timeScale = 1;
        Singleton<GameController>.Instance.storeManager.addCoins(100);
        

    }

    public void popUPStatus ( bool status )
    {
        ref_POP.SetActive ( status );
    }

    bool isAddAvailable()
    {
        if ( AdsManager.Instance && AdsManager.Instance.HasRewardedVideo ( ))
        {
            return true;
        }
        return false;
    }

}
