/*
 * Drives a seven-slot daily reward panel. On Awake it finds the CheckDailyBonuns object, disables
 * every slot button, writes each slot's amount into the Text on its second child, and turns on the
 * first child of as many slots as CurrentGiftStatus reports. ActiveRewardImage then enables the
 * button at that status index. Each RewardCollected_DayN handler credits RewardAmount[N-1] through
 * CheckDailyBonuns, activates and locks that slot, and plays the coin effect. ClosePress refreshes
 * the coin text and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class DailyBonusUiController : MonoBehaviour 
{
	private CheckDailyBonuns refCheckDailyBonus;
	public List<Button> RewardImages;
	public List<int> RewardAmount;

	public GameObject CoinsEffect;
	public AudioClip CoinSound;

	public Text ref_cash;


	void Start () 
	{
		
	}

	void onDisable () 
	{
		
	}
	void Awake () 
	{
		// When no CheckDailyBonuns exists, Awake leaves every slot exactly as set up in the scene.
		refCheckDailyBonus = FindObjectOfType<CheckDailyBonuns>();

		if (refCheckDailyBonus != null) {
			int _status = refCheckDailyBonus.CurrentGiftStatus ();

			// The count is fixed at seven, so RewardImages and RewardAmount each need at least
			// seven entries, paired by index.
			for (int i = 0; i < 7; i++) {
				RewardImages [i].interactable = false;
				RewardImages [i].transform.GetChild (1).GetComponent<Text> ().text = "X" + RewardAmount [i];
				print ("name is :" + RewardImages [i].transform.GetChild (1).gameObject.name);
			}

			// With status 3, the first child of slots 0, 1 and 2 is activated; with status 0, none
			// is.
			if (_status != 0) {
				for (int i = 0; i < _status; i++) {
					RewardImages [i].transform.GetChild (0).gameObject.SetActive (true);
				}
			}
		}
	}

	void Update () 
	{
			
	}
	
	public void ClosePress()
	{
		// The text is read from the store manager at close time, so it shows the total after any
		// reward credited while the panel was open.
		ref_cash.text = Singleton<GameController>.Instance.storeManager.GetTotalCoinsCount().ToString();
		this.gameObject.SetActive (false);
	}

	public void RewardCollected_Day1()
	{
		// Days 1 to 7 share this pattern with slot index N-1: credit the amount, activate the
		// first child, disable the button, then play the effect.
		refCheckDailyBonus.RewardCollected (RewardAmount [0]);


		RewardImages [0].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [0].interactable = false;

		ShowCoins_Effect_And_Sound (0);


	}

	public void RewardCollected_Day2()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [1]);


		RewardImages [1].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [1].interactable = false;

		ShowCoins_Effect_And_Sound (1);

	}

	public void RewardCollected_Day3()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [2]);
	
		RewardImages [2].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [2].interactable = false;

		ShowCoins_Effect_And_Sound (2);

	}

	public void RewardCollected_Day4()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [3]);

		RewardImages [3].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [3].interactable = false;

		ShowCoins_Effect_And_Sound (3);

	}

	public void RewardCollected_Day5()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [4]);

		RewardImages [4].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [4].interactable = false;

		ShowCoins_Effect_And_Sound (4);

	}

	public void RewardCollected_Day6()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [5]);


		RewardImages [5].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [5].interactable = false;

		ShowCoins_Effect_And_Sound (5);

	}

	public void RewardCollected_Day7()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [6]);


		RewardImages [6].transform.GetChild (0).gameObject.SetActive (true);

		RewardImages [6].interactable = false;

		ShowCoins_Effect_And_Sound (6);

	}

	public void ShowCoins_Effect_And_Sound(int id)
	{
		// The effect spawns at the panel's position, then is parented and moved onto the chosen
		// slot, turned 180 degrees about Y, and destroyed after 2 seconds.
		GameObject effect =  Instantiate(CoinsEffect, transform.position, Quaternion.identity);

		effect.transform.parent = RewardImages[id].transform;

		effect.transform.position = RewardImages[id].transform.position;

		effect.transform.eulerAngles = new Vector3 (0, -180, 0);

		AudioSource.PlayClipAtPoint (CoinSound, Camera.main.transform.position);

		print ("particle has been shown");

		Destroy (effect,2f);

	}

	public void ActiveRewardImage()
	{
		// The status is used directly as an index: status 3 enables slot 3, the slot after the
		// three lit in Awake, so it must stay below the list size.
		int _currentStatus = refCheckDailyBonus.CurrentGiftStatus ();

		RewardImages [_currentStatus].interactable = true;
	}

}
