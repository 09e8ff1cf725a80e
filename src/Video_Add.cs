/*
 * A clickable reward button: when AdsManager has a rewarded video ready it shows one, and the
 * reward callback adds the amount to the cash saved under user_cash, shows the reward object and
 * updates the label.
 */
using UnityEngine;

public class Video_Add : MonoBehaviour
{
    public int Cash;
    public GameObject Active_Reward;
    public UILabel Update_Score;


	// Use this for initialization
	void Start ()
    {
        Cash = PlayerPrefs.GetInt("user_cash", 0);
        print("Current cash is :" + Cash);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnClick()
    {
        print("Click");
        WatchVedio();
    }

    public void WatchVedio()
    {
        if (AdsManager.Instance && AdsManager.Instance.HasRewardedVideo())
        {
            // Removing before adding leaves a single subscription even after repeated clicks.
            AdsManager.Instance.OnRewardedVideoCallBack -= GetReward;
            AdsManager.Instance.OnRewardedVideoCallBack += GetReward;
            AdsManager.Instance.ShowRewardedVideo(100, "user_cash");
        }
    }

    void GetReward(int amount, string type)
    {
        AdsManager.Instance.OnRewardedVideoCallBack -= GetReward;
        // Reads the saved cash again rather than the Cash field, so a saved 1000 plus an amount of
        // 100 gives 1100.
        Cash = PlayerPrefs.GetInt("user_cash", 0) + amount;
        PlayerPrefs.SetInt("user_cash", Cash);
        Active_Reward.SetActive(true);
        Update_Score.text = "" + Cash;
    }
}
