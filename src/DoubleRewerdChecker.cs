/*
 * Shows the reward-doubling panel: a finished rewarded video plays a coin sound, sets the
 * congratulations message, passes Game_Cash to the store and refreshes the cash display. OnEnable
 * subscribes GetCoins to the AdsManager rewarded callback and OnDisable unsubscribes it. Each
 * callback runs GetCoins, videoCompleteCB, videoClickandComplete and then showRewardPOP. disableME
 * refreshes the cash text and hides the congratulations panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class DoubleRewerdChecker : MonoBehaviour {
    public Image videoBtn;
    public GameObject ref_congratesPanel;
    public AudioClip CoinSound;
    public Text ref_cash;
    int cash = 0;

    /// <summary>
    /// Subscribes to the ad reward callback, resumes time and greys the video button while no
    /// rewarded video is ready.
    /// </summary>
    private void OnEnable() {
        if (AdsManager.Instance)
            AdsManager.Instance.OnRewardedVideoCallBack += GetCoins;
        Time.timeScale = 1;
        if (isAddAvailable())
            videoBtn.color = Color.white;
        else
            videoBtn.color = Color.grey;
    }
    void Start() {

    }
    void OnDisable() {
        AdsManager.Instance.OnRewardedVideoCallBack -= GetCoins;
    }
    void Update() {

    }

    void updateCash() {
        // Shown cash is Game_Cash plus 30 per selected level, e.g. 100 at level 3 shows 190.
        ref_cash.text = (Singleton<GameController>.Instance.Game_Cash + Singleton<GameController>.Instance.SelectedLevel * 30).ToString();
    }
    /// <summary>
    /// The cash and type arguments are ignored, and this cash parameter hides the field of the same
    /// name.
    /// </summary>
    void GetCoins(int cash, string type) {
        videoCompleteCB();
    }
    /// <summary>
    /// Returns false when no AdsManager instance exists, as well as when no video is ready.
    /// </summary>
    bool isAddAvailable() {
        if (AdsManager.Instance && AdsManager.Instance.HasRewardedVideo())
            return true;
        else
            return false;
    }

    public void WatchVideoo() {
        if (!isAddAvailable())
            return;
        // Skipped above when no rewarded video is ready.
        AdsManager.Instance.ShowRewardedVideo(100, "addCoins");
    }
    public void videoClickandComplete() {
        Time.timeScale = 1;
        showRewardPOP();
    }
    public void showRewardPOP() {
        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);
        GetComponent<GameStatePanel>().via_bonusPanel = false;
        ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text = "Your reward have been doubled.";
        // With Game_Cash at 100, addCoins receives 100; this is skipped when no storeManager is
        // set.
        if (Singleton<GameController>.Instance.storeManager != null)
            Singleton<GameController>.Instance.storeManager.addCoins(Singleton<GameController>.Instance.Game_Cash);
        updateCash();
        ref_congratesPanel.SetActive(true);
    }
    public void disableME() {
        updateCash();
        ref_congratesPanel.SetActive(false);
    }
    public void videoCompleteCB() {
        videoClickandComplete();
    }
    void waatchVideo() {
    }
}
