using UnityEngine;

/// <summary>
/// The game's state across scenes. The screens store their picks in their own static fields, and
/// the race reads them here.
/// </summary>
public class GameController : Singleton<GameController>
{
	public int Game_Cash;
	public bool canCall = true;

	[HideInInspector]
	public StoreManager storeManager;
	[HideInInspector]
	public SoundController soundController;
	[HideInInspector]
	public UIController ref_UIController;
	[HideInInspector]
	public CoinsOffersPanel ref_coinsOfferPanel;
	[HideInInspector]
	public InAppCustomEvents ref_inAPpCustomeEvents;

	private int winingCash;

	public int SelectedLevel
	{
		get { return Level_Sellection.Sellected_Level; }
	}

	public int bikeSelected
	{
		get { return car_selection.car_selected; }
	}

	public int selectedStage
	{
		get { return location_selection.track_selected; }
	}

	void Awake()
	{
		storeManager = GetComponent<StoreManager>();
		if (storeManager == null)
			storeManager = gameObject.AddComponent<StoreManager>();

		soundController = GetComponent<SoundController>();
		if (soundController == null)
			soundController = gameObject.AddComponent<SoundController>();
	}

	public int GetGameMode()
	{
		return main_menu.game_mode;
	}

	public void setwiningCash(int cash)
	{
		winingCash = cash;
	}

	public int getcashAmount()
	{
		return winingCash;
	}

	/// <summary>
	/// Opens the level after the selected one, up to level 20; a lower level never closes one that
	/// is open.
	/// </summary>
	public void UnlockNextStage()
	{
		int next = Mathf.Min(SelectedLevel + 1, 20);
		if (next > PlayerPrefs.GetInt("open_level"))
			PlayerPrefs.SetInt("open_level", next);
	}
}
