/*
 * Plays a rewarded video from the levels scene: a tap hides both cash panels and requests a video,
 * and the reward callback adds the amount to the saved "user_cash" balance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Watch_Video_In_Levels_Scene : MonoBehaviour
{
    public GameObject Cash_Panel;
    public GameObject No_Cash_Panel;
    public GameObject Active_Reward;

    private int Cash;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Both cash panels are hidden before WatchVedio runs, so neither stays open behind the video.
    /// </summary>
    void OnClick()
    {
        Cash_Panel.SetActive(false);
        No_Cash_Panel.SetActive(false);
        WatchVedio();
    }

    public void WatchVedio()
    {
        if (AdsManager.Instance && AdsManager.Instance.HasRewardedVideo())
        {
            // Removing before adding keeps GetReward subscribed at most once across repeated taps.
            AdsManager.Instance.OnRewardedVideoCallBack -= GetReward;
            AdsManager.Instance.OnRewardedVideoCallBack += GetReward;
            AdsManager.Instance.ShowRewardedVideo(100, "user_cash");
        }
    }

    void GetReward(int amount, string type)
    {
        AdsManager.Instance.OnRewardedVideoCallBack -= GetReward;
        // Reads the stored balance, not the field, so a stored 250 plus 100 saves 350.
        Cash = PlayerPrefs.GetInt("user_cash", 0) + amount;
        PlayerPrefs.SetInt("user_cash", Cash);
        Active_Reward.SetActive(true);
    }
}
