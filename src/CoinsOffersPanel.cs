/*
 * Runs a coins-offer panel that gives a free 50-coin reward on a two-hour cooldown and a 100-coin
 * reward after a rewarded video finishes. The cooldown start is kept in PlayerPrefs under
 * "NowDate". Once that key exists, checkDay turns it into Difference, and Update calls
 * checkTimeStatus every frame to refresh the countdown text and the canCall flag. BtnClicked
 * stores btn_Index before anything else runs, and showRewardPOP reads it later to pick the amount.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CoinsOffersPanel : MonoBehaviour
{
    public Text ref_cash;
    public DateTime CurrentTime;
    public DateTime PreviousTime;
    private DateTime OldDate;
    private DateTime currentDate;
    private TimeSpan Difference;
    public Text ref_timeRemaining;
    public Image videoBtn;
    public GameObject ref_congratesPanel;
    public GameObject ref_basicPackbtn;
    public GameObject ref_coinsParticles;
    public GameObject ref_MiniPanel;
    public AudioClip CoinSound;
    private bool canCall = true;
    private bool canAllow = true;
    private int btn_Index;

    private void OnEnable()
    {
        if (AdsManager.Instance)
        {
            // GetCoins is subscribed here and removed in OnDisable, so the ads callback only
            // reaches this panel while it is enabled.
            AdsManager.Instance.OnRewardedVideoCallBack += GetCoins;
        }
        if (isAddAvailable())
        {
            // Only the tint changes to show whether a rewarded video is loaded. The button stays
            // clickable, and WatchVideoo repeats the check.
            videoBtn.color = Color.white;
        }
        else
        {
            videoBtn.color = Color.grey;
        }
    }

    void Awake()
    {
        // Awake runs before OnEnable and Start, so GameController holds this reference before the
        // panel does any work.
        Singleton<GameController>.Instance.ref_coinsOfferPanel = this;
    }
    private void OnDisable ()
	{
  AdsManager.Instance.OnRewardedVideoCallBack -= GetCoins;
    }
    // Use this for initialization
    void Start()
    {
        checkDay();
    }

  /// <summary>
  /// Both arguments are ignored. The amount comes from btn_Index in showRewardPOP.
  /// </summary>
  void GetCoins (int cash, string type){ videoCompleteCB(); }

    void Update()
    {
        // Until the first cooldown is started, the key is missing and canCall keeps its initial
        // true.
        if (!PlayerPrefs.HasKey("NowDate"))
        {
            return;
        }
        else
        {
            checkTimeStatus();
        }
    }

    public void BtnClicked(int btn_ID)
    {
        btn_Index = btn_ID;
        // The coroutine waits 0.1 seconds after the click sound before acting on the button id.
        StartCoroutine(btnPressed(btn_Index));
    }

    IEnumerator btnPressed(int id)
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        yield return new WaitForSeconds(0.1f);
        switch (id)
        {
            case 0:
                // canCall is cleared right after the award, so another tap before the congrats
                // panel closes opens the mini panel instead of paying again.
                if (canCall)
                {
                    showRewardPOP();
                }
                else
                {
                    ref_MiniPanel.SetActive(true);
                }
                if (canCall)
                    canCall = false;
                break;
            case 1:
                WatchVideoo();
                break;
            case 2:
                showTapJOY();
                break;
        }
    }

    public void disableMe()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        // The cash label is refreshed from the store total before the panel hides.
        ref_cash.text = Singleton<GameController>.Instance.storeManager.GetTotalCoinsCount().ToString();
        gameObject.SetActive(false);
    }

    public  void showRewardPOP()
    {
        // Index 0 pays 50 and index 1 pays 100. Any other index still shows the panel, particles
        // and sound, but leaves the message and coins unchanged.
        if (btn_Index == 0)
        {
            ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text = "You have been awarded with 50 dollars.";
            if (Singleton<GameController>.Instance.storeManager != null)
            {
                Singleton<GameController>.Instance.storeManager.addCoins(50);
            }
        }
        else if (btn_Index == 1)
        {
            ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text = "You have been awarded with 100 dollars.";
            if (Singleton<GameController>.Instance.storeManager != null)
            {
                Singleton<GameController>.Instance.storeManager.addCoins(100);
            }
        }
        ref_coinsParticles.SetActive(true);
        ref_congratesPanel.SetActive(true);
        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);

    }

    public  void disableCongratsPanel()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        // Only the free reward (index 0) starts the cooldown; closing a video reward does not.
        if (btn_Index == 0)
        {
            ref_coinsParticles.SetActive(false);
            ref_congratesPanel.SetActive(false);
            startTimer();
        }
        else
        {
            ref_coinsParticles.SetActive(false);
            ref_congratesPanel.SetActive(false);
        }
        ref_MiniPanel.SetActive(false);
    }

    private  void startTimer()
    {
        // canCall is set true here, but the next Update sees a near-zero Difference and calls
        // interactFalse again.
        canCall = true;
        updateTime();
    }
    private void showPOPUP()
    {
        interactFalse();
    }

    public void updateTime()
    {
        // ToBinary keeps the DateTimeKind, and checkDay reverses it with FromBinary.
        PlayerPrefs.SetString("NowDate", DateTime.Now.ToBinary().ToString());
    }

    public void checkTimeStatus()
    {
        checkDay();
        // TotalHours counts the whole span. For example, 2h 0m 5s gives 2.001 and makes the reward
        // available.
        if (Difference.TotalHours >= 2)
        {
            ref_timeRemaining.text = "50 dollars";
            interactTrue();
        }
        else
        {
            // The countdown counts down from 1h:59m:59s, e.g. 0:10:15 elapsed shows "1h:49m:44s".
            ref_timeRemaining.text = "Collect in \n" + (1 - Difference.Hours) + "h:" + (59 - Difference.Minutes) + "m:" + (59 - Difference.Seconds) + "s";
            if (ref_MiniPanel.GetComponent<MiniPanel>() != null)
            {
                // The mini panel shows the same countdown that is shown on the main panel.
                ref_MiniPanel.GetComponent<MiniPanel>().ref_message.text = "Come back in " + (1 - Difference.Hours) + "h:" + (59 - Difference.Minutes) + "m:" + (59 - Difference.Seconds) + "s\nOR Watch Video to earn dollars";
            }
            interactFalse();
        }
    }

    private void interactTrue()
    {
        canCall = true;
        // interactFalse only clears canCall and does not make this button non-interactable again.
        ref_basicPackbtn.GetComponent<Button>().interactable = true;
    }

    private void interactFalse()
    {
        canCall = false;
    }

    public void checkDay()
    {
        if (!PlayerPrefs.HasKey("NowDate"))
        {
            return;
        }
        else
        {
            currentDate = DateTime.Now;
            // Convert.ToInt64 throws FormatException if the stored string is not an integer.
            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("NowDate")));
            Difference = currentDate.Subtract(oldDate);
        }
    }

    public void showTapJOY()
    {
    }

    private bool isAddAvailable()
    {
        if (AdsManager.Instance && AdsManager.Instance.HasRewardedVideo())
        {
            return true;
        }
        return false;
    }

    public void WatchVideoo()
    {
        if (!isAddAvailable())
        {
            return;
        }
        // The 100 and "addCoins" arguments are not used by GetCoins, which ignores its parameters.
        AdsManager.Instance.ShowRewardedVideo (100,"addCoins");
    }


    public  void videoClickandComplete()
    {
        // The time scale is set back to 1 before the reward popup is shown.
        Time.timeScale = 1;
        showRewardPOP();
    }

    public void videoCompleteCB()
    {
        videoClickandComplete();
    }

    private void waatchVideo()
    {

    }

}
