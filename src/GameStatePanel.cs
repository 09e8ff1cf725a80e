/*
 * End-of-level panel for both a cleared and a failed level, chosen by isLevelClearState. Awake
 * freezes game time. Start pays out coins on a clear, stops the biker sound and reports the result
 * to LevelManager, then finds the next unclaimed lucky level from PlayerPrefs. The bonus button is
 * unlocked only when the player is exactly on that level. bonusClick leads to showRewardPOP, which
 * grants a random coin reward, and disableCongratsPanel then marks that lucky level claimed and
 * moves the target on to the next one.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameStatePanel : BaseUI
{

	public GameObject ref_HandPointing;
	public AudioClip CoinSound;

	/// <summary>
	/// Levels that grant a bonus; entry i pairs with the PlayerPrefs key "luckyLevelStatus"+i,
	/// where 1 means already claimed and 0 or absent means open.
	/// </summary>
	public int[] luckyLevels;
	private int selectedLevel,levelStatus,currentLuckyLevel;
	public Text ref_BonusText, ref_bonusMsg;
	public Button ref_Bonus_btn;
	public GameObject ref_congratsPanel;
	public Image ref_Locker,ref_inventory;
	public Sprite[] ref_inventorySprites;
	[HideInInspector]
	public StoreManager refStoreManager;
	private int luckyNo,luckyIndex;


	public bool isLevelClearState;

	[HideInInspector]
	public bool via_bonusPanel;

	/// <summary>
	/// A zero time scale stops gameplay behind the panel while it is shown.
	/// </summary>
	void Awake()
	{Time.timeScale=0;
	}

	/// <summary>
	/// Picks the first entry that is not yet claimed and is at or above the current level. With
	/// {5,10,15} on level 7, entry 0 fails 7&lt;=5, so index 1 is chosen and the text reads "on
	/// Levl:10". If nothing matches, luckyIndex and the text keep their previous values.
	/// </summary>
	void setLuckyLevelStatus()
	{
		selectedLevel = Singleton<GameController>.Instance.SelectedLevel;
		for (int i = 0; i < luckyLevels.Length; i++) {
			levelStatus = PlayerPrefs.GetInt("luckyLevelStatus"+i,0);
			if(selectedLevel <= luckyLevels[i] && levelStatus==0)
			{
				luckyIndex = i;
				currentLuckyLevel = luckyLevels[i];
				ref_BonusText.text = "on Levl:"+currentLuckyLevel;
				updateBonusStatus();
				break;
			}
		}
	}

	void updateBonusStatus()
	{
		// On a fail the ads fail hook runs and the bonus button keeps whatever state the scene
		// gave it.
		if(!isLevelClearState)
		{
			if(AdsManager.Instance)
				AdsManager.Instance.OnGameFail();
			return;
		}
		
		if(selectedLevel == luckyLevels[luckyIndex])
		{
			ref_Bonus_btn.interactable = true;
			if(ref_HandPointing!=null)
				ref_HandPointing.SetActive(true);
			if(ref_Locker!=null)
				ref_Locker.enabled = false;
		}

	}
	void Start()
	{
		// Clear reward is the run cash plus 30 per level number, e.g. Game_Cash 120 on level 4
		// adds 240.
		if(isLevelClearState &&Singleton<GameController>.Instance.storeManager)
			Singleton<GameController> .Instance.storeManager.addCoins(Singleton<GameController> .Instance.Game_Cash+Singleton<GameController> .Instance.SelectedLevel*30);

		if(Singleton<GameController>.Instance.soundController)
		   {
					Singleton<GameController> .Instance.soundController.ref_BikerSound(false);
		   }
		
		if(LevelManager.Instance)
		{
			if(isLevelClearState)
				LevelManager.Instance.PostAWin(Singleton<GameController>.Instance.SelectedLevel);
			else
				LevelManager.Instance.PostAFail(Singleton<GameController>.Instance.SelectedLevel);
			LevelManager.Instance.LevelPopUpManager(Singleton<GameController>.Instance.SelectedLevel);
		}

		setLuckyLevelStatus();
		refStoreManager = FindObjectOfType<StoreManager>();
	}

	public void openStore()
	{
	}

	public void showRewardPOP()
	{
		via_bonusPanel = true;
		AudioSource.PlayClipAtPoint(CoinSound,Camera.main.transform.position);//Audio
		// The integer Range excludes its maximum, so luckyNo is 1, 2 or 3, picking a 10, 30 or 100
		// coin reward and one of the first three sprites.
		luckyNo = UnityEngine.Random.Range(1,4);
		Debug.Log("HELLO "+luckyNo);
		ref_inventory.sprite = ref_inventorySprites[luckyNo-1];
		if(luckyNo==1)
		{
			ref_bonusMsg.text = "You have been awarded with 10 $";
			Singleton<GameController> .Instance.storeManager.addCoins(10);
		}
		else if(luckyNo==2)
		{
			ref_bonusMsg.text = "You have been awarded with 30 $";
			Singleton<GameController> .Instance.storeManager.addCoins(30);
		}
		else if(luckyNo==3)
		{
			ref_bonusMsg.text = "You have been awarded with 100 $";
			Singleton<GameController> .Instance.storeManager.addCoins(100);
		}
		
		ref_congratsPanel.SetActive(true);

		if(AdsManager.Instance)
			AdsManager.Instance.OnGameComplete();
	
	}

	public void disableCongratsPanel()
	{
		// Acts only after a reward popup has run, so closing the panel any other way never marks a
		// lucky level as claimed.
		if(!via_bonusPanel) return;

		//save the current luckyLevel status and move to next lucky Level
		PlayerPrefs.SetInt("luckyLevelStatus"+luckyIndex,1);
		luckyIndex = luckyIndex+1;
		// After the last lucky level the index stays clamped on it, so the text repeats the final
		// level.
		if(luckyIndex>=luckyLevels.Length)
		{luckyIndex=luckyLevels.Length-1;}

		currentLuckyLevel = luckyLevels[luckyIndex];

		//update only on the outside bonus panel so here enter the next coming lucky level
		ref_BonusText.text = "Clear Levl:"+currentLuckyLevel;

		ref_Bonus_btn.interactable = false;
		ref_congratsPanel.SetActive(false);
		if(ref_HandPointing!=null)
			ref_HandPointing.SetActive(false);
		if(ref_Locker!=null)
			ref_Locker.enabled = true;
		via_bonusPanel = false;
	
	}
	void Update()
	{
	}

	public void bonusClick()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick ();
		}
		ref_congratsPanel.SetActive(true);
		showRewardPOP();
	}

}
