using System;
using UnityEngine;

/// <summary>
/// Seven-day bonus cycle. "GiftStatus" counts the days claimed (0 to 6) and "GiftDate" holds the
/// day of the last claim.
/// </summary>
public class CheckDailyBonuns : MonoBehaviour
{
	public DailyBonusUiController dailyBonusPanel;

	void Start()
	{
		// The panel opens once a day, on the first start after the last claim's day.
		if (PlayerPrefs.GetString("GiftDate") != DateTime.Now.ToString("yyyy-MM-dd"))
		{
			dailyBonusPanel.gameObject.SetActive(true);
			dailyBonusPanel.ActiveRewardImage();
		}
	}

	public int CurrentGiftStatus()
	{
		return PlayerPrefs.GetInt("GiftStatus", 0);
	}

	/// <summary>
	/// After the seventh day the cycle starts again at day one.
	/// </summary>
	public void RewardCollected(int amount)
	{
		Singleton<GameController>.Instance.storeManager.addCoins(amount);

		int status = CurrentGiftStatus() + 1;
		if (status >= 7)
			status = 0;
		PlayerPrefs.SetInt("GiftStatus", status);
		PlayerPrefs.SetString("GiftDate", DateTime.Now.ToString("yyyy-MM-dd"));
	}
}
