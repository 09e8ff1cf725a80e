using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AppodealAds.Unity.Api;
using ChartboostSDK;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : GameTest
{
	/// <summary>
	/// The coin count as the store reports it.
	/// </summary>
	static int Coins { get { return GameController.Instance.storeManager.GetTotalCoinsCount(); } }

	/// <summary>
	/// An ads manager tagged ad_manager and a main camera, started by one step.
	/// </summary>
	static AdsManager Ads()
	{
		AdsManager ads = Make<AdsManager>(name: "ads", tag: "ad_manager");
		Obj("Main Camera", true, "MainCamera").AddComponent<Camera>();
		Host.Step();
		return ads;
	}

	static GameObject Congrats()
	{
		GameObject panel = Obj("Congrats", false);
		panel.AddComponent<CongratsPanel>().ref_message = With<Text>();
		return panel;
	}

	GameStatePanel EndPanel(bool clear, Action<GameObject> more = null)
	{
		return Make<GameStatePanel>(p =>
		{
			p.isLevelClearState = clear;
			// Levels 3 and 6 carry a lucky bonus.
			p.luckyLevels = new[] { 3, 6 };
			p.ref_BonusText = With<Text>(); p.ref_bonusMsg = With<Text>();
			// The bonus button starts off, so being on proves the level is lucky.
			p.ref_Bonus_btn = With<Button>(); p.ref_Bonus_btn.interactable = false;
			p.ref_congratsPanel = Obj("Bonus", false);
			p.ref_Locker = With<Image>(); p.ref_inventory = With<Image>();
			p.ref_inventorySprites = new Sprite[3];
			if (more != null) more(p.gameObject);
		});
	}

	[Fact]
	public void Level_clear_pays_gives_the_lucky_bonus_once_doubles_by_video_and_unlocks_the_next_level()
	{
		Level_Sellection.Sellected_Level = 3;
		GameController.Instance.Game_Cash = 100;
		Ads();
		DoubleRewerdChecker doubler = null;
		GameStatePanel panel = EndPanel(true, go =>
		{
			doubler = go.AddComponent<DoubleRewerdChecker>();
			doubler.videoBtn = With<Image>(); doubler.ref_cash = With<Text>(); doubler.ref_congratesPanel = Congrats();
		});
		Host.Step();
		// A clear at level 3 pays 690: 500 starting, plus 100 cash, plus 3 × 30.
		Assert.Equal(500 + 100 + 3 * 30, Coins);
		Assert.Equal("on Levl:3", panel.ref_BonusText.text);
		Assert.True(panel.ref_Bonus_btn.interactable);

		panel.bonusClick();
		// Whatever the clear paid is taken away, leaving only the random bonus.
		int bonus = Coins - 690;
		Assert.Contains(bonus, new[] { 10, 30, 100 });
		Assert.Equal("You have been awarded with " + bonus + " $", panel.ref_bonusMsg.text);
		panel.disableCongratsPanel();
		Assert.False(panel.ref_Bonus_btn.interactable);
		// After the bonus the text points to the next lucky level, and status 0 is marked spent.
		Assert.Equal("Clear Levl:6", panel.ref_BonusText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));

		doubler.WatchVideoo();
		Host.Step();
		// The video adds 100 coins, while the cash text shows 190.
		Assert.Equal(690 + bonus + 100, Coins);
		Assert.Equal("190", doubler.ref_cash.text);
		Assert.Equal("Your reward have been doubled.", doubler.ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text);

		With<Level_Up>().Unlock_The_Level();
		Assert.Equal(4, PlayerPrefs.GetInt("open_level"));

		// A new panel at level 3 only points to level 6, because the level-3 bonus is spent.
		GameStatePanel again = EndPanel(true);
		Host.Step();
		Assert.Equal("on Levl:6", again.ref_BonusText.text);
		Assert.False(again.ref_Bonus_btn.interactable);
	}

	[Fact]
	public void Failed_level_pays_nothing_and_asks_for_the_fail_ad()
	{
		Level_Sellection.Sellected_Level = 3;
		GameController.Instance.Game_Cash = 100;
		Ads();
		GameStatePanel panel = EndPanel(false);
		Host.Step();
		// A failed level leaves the starting 500.
		Assert.Equal(500, Coins);
		Assert.False(panel.ref_Bonus_btn.interactable);
		Assert.Equal(new[] { CBLocation.Default }, Chartboost.Shown.Take(1));
	}

	[Theory]
	[InlineData(2, 4)]
	[InlineData(20, 20)]
	[InlineData(5, 9)]
	public void Unlock_opens_the_next_level_up_to_20_and_never_lowers(int level, int expected)
	{
		PlayerPrefs.SetInt("open_level", 9);
		Level_Sellection.Sellected_Level = level;
		GameController.Instance.UnlockNextStage();
		// With 9 already open as the floor, only the level-20 row raises the stored level, and
		// only to 20.
		Assert.Equal(Math.Max(9, expected), PlayerPrefs.GetInt("open_level"));
	}

	[Fact]
	public void Store_starts_with_500_coins_adds_and_never_counts_missiles_below_zero()
	{
		StoreManager store = GameController.Instance.storeManager;
		Assert.Equal(500, store.GetTotalCoinsCount());
		store.addCoins(25);
		Assert.Equal(525, PlayerPrefs.GetInt("TotalCoins"));
		PlayerPrefs.SetInt("Missiles", 1);
		store.consumeMissiles();
		store.consumeMissiles();
		// Consuming from 1 twice stops at 0.
		Assert.Equal(0, store.GetMissileCount());
	}

	CoinsOffersPanel FreeCoins()
	{
		return Make<CoinsOffersPanel>(c =>
		{
			c.ref_cash = With<Text>(); c.ref_timeRemaining = With<Text>(); c.videoBtn = With<Image>();
			c.ref_congratesPanel = Congrats(); c.ref_basicPackbtn = With<Button>().gameObject;
			c.ref_coinsParticles = Obj("Particles", false);
			c.ref_MiniPanel = Obj("Mini", false); c.ref_MiniPanel.AddComponent<MiniPanel>().ref_message = With<Text>();
		});
	}

	[Fact]
	public void Free_coins_pay_50_then_lock_for_two_hours_with_a_countdown_and_a_video_pays_100()
	{
		Ads();
		CoinsOffersPanel offers = FreeCoins();
		offers.BtnClicked(0);
		// Payments land after a short delay, hence the 0.2 s before each check.
		Host.Run(0.2f);
		Assert.Equal(550, Coins);
		Assert.True(offers.ref_congratesPanel.activeSelf);
		offers.disableCongratsPanel();
		Host.Step();
		// One second into the two-hour lock.
		Assert.Equal("Collect in \n1h:59m:59s", offers.ref_timeRemaining.text);
		offers.BtnClicked(0);
		Host.Run(0.2f);
		Assert.Equal(550, Coins);
		Assert.True(offers.ref_MiniPanel.activeSelf);

		// The stored date is a DateTime in binary form. Backdating it 2.1 hours ends the lock.
		PlayerPrefs.SetString("NowDate", DateTime.Now.AddHours(-2.1).ToBinary().ToString());
		Host.Step();
		Assert.Equal("50 dollars", offers.ref_timeRemaining.text);
		offers.BtnClicked(0);
		Host.Run(0.2f);
		Assert.Equal(600, Coins);

		// The video button pays 100.
		offers.BtnClicked(1);
		Host.Run(0.2f);
		Assert.Equal(700, Coins);
		Assert.Equal("You have been awarded with 100 dollars.", offers.ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text);
	}

	DailyBonusUiController DailyBonus()
	{
		DailyBonusUiController panel = null;
		Make<CheckDailyBonuns>(c =>
		{
			GameObject go = Obj("Daily", false);
			panel = go.AddComponent<DailyBonusUiController>();
			panel.RewardImages = Enumerable.Range(0, 7).Select(i =>
			{
				Button day = With<Button>("Day" + (i + 1));
				// Child 0 is the Claimed mark and child 1 the amount, as Claimed and the "X10"
				// check expect.
				Obj("Claimed", false).transform.parent = day.transform;
				Obj("Amount").AddComponent<Text>().transform.parent = day.transform;
				return day;
			}).ToList();
			// Day n pays n × 10, from 10 to 70.
			panel.RewardAmount = Enumerable.Range(1, 7).Select(i => i * 10).ToList();
			panel.CoinsEffect = Host.Prefab("Coins");
			panel.ref_cash = With<Text>();
			c.dailyBonusPanel = panel;
		});
		Obj("Main Camera", true, "MainCamera").AddComponent<Camera>();
		Host.Step();
		return panel;
	}

	static bool Claimed(Button day) { return day.transform.GetChild(0).gameObject.activeSelf; }

	[Fact]
	public void Daily_bonus_opens_on_a_new_day_pays_marks_and_locks_and_not_again_that_day()
	{
		DailyBonusUiController panel = DailyBonus();
		Assert.True(panel.gameObject.activeSelf);
		Assert.Equal("X10", panel.RewardImages[0].transform.GetChild(1).GetComponent<Text>().text);
		Assert.Equal(new[] { true, false, false }, panel.RewardImages.Take(3).Select(b => b.interactable));
		panel.RewardCollected_Day1();
		Assert.Equal(510, Coins);
		Assert.True(Claimed(panel.RewardImages[0]));
		Assert.False(panel.RewardImages[0].interactable);
		Assert.NotNull(GameObject.Find("Coins(Clone)"));
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("Coins(Clone)"));
		panel.ClosePress();
		Assert.Equal("510", panel.ref_cash.text);

		// A second check on the same day keeps the panel closed.
		Assert.False(DailyBonus().gameObject.activeSelf);

		// The gift date is kept as yyyy-MM-dd. Yesterday reopens the panel on day 2.
		PlayerPrefs.SetString("GiftDate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
		DailyBonusUiController tomorrow = DailyBonus();
		Assert.True(tomorrow.gameObject.activeSelf);
		Assert.True(Claimed(tomorrow.RewardImages[0]));
		Assert.Equal(new[] { false, true, false }, tomorrow.RewardImages.Take(3).Select(b => b.interactable));
	}

	[Fact]
	public void Daily_cycle_starts_again_after_the_seventh_day()
	{
		// Status 6 is the seventh day. Collecting it pays 70 and wraps to 0.
		PlayerPrefs.SetInt("GiftStatus", 6);
		CheckDailyBonuns check = With<CheckDailyBonuns>();
		Assert.Equal(6, check.CurrentGiftStatus());
		check.RewardCollected(70);
		Assert.Equal(0, check.CurrentGiftStatus());
		Assert.Equal(570, Coins);
	}

	[Fact]
	public void Out_of_cash_video_pays_while_open_and_a_closed_panel_does_not()
	{
		AdsManager ads = Ads();
		OutofCash outOfCash = Make<OutofCash>(o => { o.videoBtn = With<Image>(); o.ref_POP = Obj("Pop", false); });
		CoinsOffersPanel offers = FreeCoins();
		// Kept inactive, so only the out-of-cash panel is open when the video pays.
		offers.gameObject.SetActive(false);
		Assert.Equal(Color.white, outOfCash.videoBtn.color);
		outOfCash.WatchVideo();
		Host.Step();
		Assert.Equal(600, Coins);

		outOfCash.gameObject.SetActive(false);
		// With no panel open, the rewarded video pays nothing.
		ads.ShowRewardedVideo(100, "addCoins");
		Host.Step();
		Assert.Equal(600, Coins);
		outOfCash.popUPStatus(true);
		Assert.True(outOfCash.ref_POP.activeSelf);
	}

	[Fact]
	public void Watch_video_buttons_add_user_cash_and_show_the_reward()
	{
		Ads();
		// user_cash is counted apart from the store coins: 40 + 100, then + 100.
		PlayerPrefs.SetInt("user_cash", 40);
		Video_Add menuVideo = Make<Video_Add>(v => { v.Active_Reward = Obj("Reward", false); v.Update_Score = With<UILabel>(); });
		Host.Step();
		Tap(menuVideo.gameObject);
		Host.Step();
		Assert.Equal(140, PlayerPrefs.GetInt("user_cash"));
		Assert.True(menuVideo.Active_Reward.activeSelf);
		Assert.Equal("140", menuVideo.Update_Score.text);

		Watch_Video_In_Levels_Scene levelVideo = Make<Watch_Video_In_Levels_Scene>(v => { v.Cash_Panel = Obj("Cash"); v.No_Cash_Panel = Obj("NoCash"); v.Active_Reward = Obj("Reward", false); });
		Tap(levelVideo.gameObject);
		Assert.False(levelVideo.Cash_Panel.activeSelf || levelVideo.No_Cash_Panel.activeSelf);
		Host.Step();
		Assert.Equal(240, PlayerPrefs.GetInt("user_cash"));
		Assert.True(levelVideo.Active_Reward.activeSelf);
	}

	InAppPurchaseHandler Shop(List<int> raised)
	{
		Ads();
		With<InAppCustomEvents>();
		// raised records every event id the purchase flow sends.
		InAppCustomEvents.UIEventTrigger += raised.Add;
		InAppPurchaseHandler shop = Make<InAppPurchaseHandler>(h => h.packCoins = new[] { 100, 300, 1000 });
		Host.Step();
		return shop;
	}

	[Fact]
	public void Purchases_grant_nothing_unpaid_and_paid_packs_add_coins_and_remove_ads_stops_banners()
	{
		List<int> raised = new List<int>();
		InAppPurchaseHandler shop = Shop(raised);
		// Without a succeeding purchase nothing is paid and no event is raised.
		shop.PurchasePressed(0);
		Assert.Equal(500, Coins);
		Assert.Empty(raised);

		With<InAppCustomEvents>();
		Host.Step();
		OpenIAB.TestPurchasesSucceed = true;
		shop.PurchasePressed(1);
		Assert.Equal(800, Coins);
		shop.PurchasePressed(3);
		Assert.Equal(1800, Coins);
		shop.PurchasePressed(4);
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		// One event per paid press, in order.
		Assert.Equal(new[] { 1, 2, 4 }, raised);
		Assert.Equal("$0.99", AdsManager.Instance.GetSkuPrice("cp_2"));

		// After remove ads, neither the banner nor the pause placement shows anything.
		Appodeal.Shown.Clear();
		AdsManager.Instance.ShowBanner();
		AdsManager.Instance.OnGamePause();
		Assert.Empty(Appodeal.Shown);
	}

	[Fact]
	public void Placements_ask_their_network_and_remove_ads_spares_only_rewarded_video()
	{
		AdsManager ads = Ads();
		Appodeal.Shown.Clear();
		foreach (Action placement in new Action[] { ads.OnGamePause, ads.OnGameComplete, ads.OnReplayButton, ads.OnMainMenuButton, ads.OnNextButton, ads.OnLoadingGameplay })
			placement();
		Assert.Equal(Enumerable.Repeat(Appodeal.INTERSTITIAL, 6), Appodeal.Shown);
		Assert.Empty(Chartboost.Shown);
		foreach (Action placement in new Action[] { ads.OnGameFail, ads.OnMoreGames, ads.OnSettings, ads.OnExit })
			placement();
		Assert.InRange(Chartboost.Shown.Count, 4, 8);
		Host.Run(2.1f);
		// Whatever Chartboost took, the two networks show 18 in all after the delay: the six
		// interstitials plus three for each of the four fail-side placements.
		Assert.Equal(6 + 8 - (Chartboost.Shown.Count - 4), Appodeal.Shown.Count);

		PlayerPrefs.SetString("RemoveAds", "true");
		Appodeal.Shown.Clear();
		Chartboost.Shown.Clear();
		ads.ShowBanner();
		ads.OnGamePause();
		ads.OnGameFail();
		Host.Run(2.1f);
		Assert.Empty(Appodeal.Shown);
		Assert.Empty(Chartboost.Shown);
		ads.ShowRewardedVideo(100, "addCoins");
		// Remove ads spares only the rewarded video.
		Assert.Equal(new[] { Appodeal.REWARDED_VIDEO }, Appodeal.Shown);
	}

	[Fact]
	public void Appodeal_first_placement_falls_back_to_chartboost_when_nothing_is_loaded()
	{
		// No camera and no step, so nothing is loaded and the pause placement goes to Chartboost.
		AdsManager ads = With<AdsManager>();
		ads.OnGamePause();
		Assert.Empty(Appodeal.Shown);
		Assert.Single(Chartboost.Shown);
	}

	LevelManager Offers(float ratio)
	{
		return Make<LevelManager>(m =>
		{
			// One entry, with coin probability 1, offers the cp_2 pack once the ratio reaches the
			// one given.
			m.LevelPopUpDeail = new[] { new LevelManager.LevelBasedPopUp { ShowPopUp = true, WinLoss_Ratio = ratio, ShowCoinPopUp = true, CoinProbability = 1, Coin = new LevelManager.InAppsforLevel { BundleID = "cp_2" } } };
			m.popupgraphics = new LevelManager.PopUpGrahics { PopUp = Obj("PopUp", false), Price = With<Text>(), Buy = With<Button>() };
		});
	}

	[Fact]
	public void Level_results_are_counted_and_a_good_ratio_opens_an_offer_with_price_and_buy()
	{
		Level_Sellection.Sellected_Level = 1;
		List<int> raised = new List<int>();
		Shop(raised).packCoins[1] = 300;
		LevelManager levels = Offers(0.5f);
		EndPanel(false);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1_Fail"));
		Assert.False(levels.popupgraphics.PopUp.activeSelf);

		EndPanel(true);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1_Win"));
		// One win over one fail gives a ratio of 1, above the 0.5 set, so the offer opens.
		Assert.True(levels.popupgraphics.PopUp.activeSelf);
		Assert.Equal("$0.99", levels.popupgraphics.Price.text);
		int coins = Coins;
		OpenIAB.TestPurchasesSucceed = true;
		levels.popupgraphics.Buy.onClick.Invoke();
		Assert.Equal(coins + 300, Coins);
		levels.OnCancel();
		Assert.False(levels.popupgraphics.PopUp.activeSelf);
	}

	[Fact]
	public void Win_fail_ratio_is_one_without_fails_and_wins_over_fails_after()
	{
		LevelManager levels = Offers(0.5f);
		levels.PostAWin(2);
		levels.PostAWin(2);
		levels.PostAWin(2);
		// With no fails the ratio is 1 whatever the wins.
		Assert.Equal(1f, levels.GetWinFailRatio(2));
		levels.PostAFail(2);
		levels.PostAFail(2);
		// 3 wins over 2 fails gives 1.5, which is also stored in prefs.
		Assert.Equal(1.5f, levels.GetWinFailRatio(2));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("WinLostRatio_Level_2"));
	}

	/// <summary>A loopback HTTP server standing where the game's fixed hosts would be, reached as their proxy.</summary>
	sealed class Loopback : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		/// <summary>
		/// Kept so Dispose can restore the default proxy.
		/// </summary>
		readonly IWebProxy proxy = HttpClient.DefaultProxy;
		public readonly List<string> Requests = new List<string>();

		public Loopback(string body)
		{
			listener.Start();
			// Port 0 takes a free port. As the default proxy it receives every request that uses
			// the default proxy.
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			new Thread(() =>
			{
				try
				{
					while (true)
						using (TcpClient client = listener.AcceptTcpClient())
						using (NetworkStream stream = client.GetStream())
						{
							byte[] buffer = new byte[8192];
							// A proxied request line carries the absolute URL, so the second word
							// is the full address.
							string request = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
							lock (Requests) Requests.Add(request.Split(' ')[1]);
							byte[] content = Encoding.UTF8.GetBytes(body);
							// Content-Length and Connection: close tell the client where the body
							// ends.
							byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
							stream.Write(head, 0, head.Length);
							stream.Write(content, 0, content.Length);
						}
				}
				catch (SocketException) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { listener.Stop(); HttpClient.DefaultProxy = proxy; }
	}

	static void StepUntil(Func<bool> done)
	{
		// Up to 500 steps of 10 ms, about five seconds, then the test goes on to its asserts.
		for (int i = 0; i < 500 && !done(); i++) { Host.Step(); Thread.Sleep(10); }
	}

	[Fact]
	public void Country_comes_from_gps_and_the_geocoder_and_sign_up_asks_its_url()
	{
		// Only the country component's short name counts. The locality is there to be ignored.
		string xml = "<GeocodeResponse><status>OK</status><result>"
			+ "<address_component><short_name>LHR</short_name><type>locality</type></address_component>"
			+ "<address_component><short_name>PK</short_name><type>country</type><type>political</type></address_component>"
			+ "</result></GeocodeResponse>";
		using (Loopback server = new Loopback(xml))
		{
			Host.Gps(true, 31.5f, 74.25f);
			WWWFormScore form = Make<WWWFormScore>(f => { f.Status = With<Text>(); f.Account = WWWFormScore.ChooseAccount.Tag; });
			StepUntil(() => PlayerPrefs.HasKey("Country"));
			Assert.Equal("PK", PlayerPrefs.GetString("Country"));
			Assert.Equal("Coutry PK", form.Status.text);
			Assert.Equal("http://maps.googleapis.com/maps/api/geocode/xml?latlng=31.5,74.25&sensor=true", server.Requests[0]);

			// PlayerGPS holds the email, whose '@' must come out escaped as %40.
			PlayerPrefs.SetString("PlayerGPS", "rider@mail.example");
			form.StartCoroutine(form.PushData());
			StepUntil(() => server.Requests.Count > 1);
			Assert.Equal("http://www.subscribe.example/xee/subscribe.php?name=Tag&email=rider%40mail.example&city=PK", server.Requests[1]);
		}
	}

	[Fact]
	public void Country_lookup_waits_for_gps_being_on_and_keeps_the_country_on_a_bad_answer()
	{
		PlayerPrefs.SetString("Country", "DE");
		using (Loopback server = new Loopback("<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>"))
		{
			Make<WWWFormScore>(f => f.Status = With<Text>());
			Host.Gps(true, 1, 2, true);
			WWWFormScore failed = Make<WWWFormScore>(f => f.Status = With<Text>());
			Host.Run(0.5f);
			Assert.Empty(server.Requests);
			// No geocoder request goes out on this setup, and the status reports that location
			// stopped.
			Assert.Equal("Input location Stop", failed.Status.text);
			Host.Gps(true, 1, 2);
			Make<WWWFormScore>(f => f.Status = With<Text>());
			StepUntil(() => server.Requests.Count > 0);
			// The extra half second lets the bad answer be handled before the kept country is
			// checked.
			Host.Run(0.5f);
			Assert.Equal("DE", PlayerPrefs.GetString("Country"));
		}
	}
}
