using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Splash_shows_title_then_loading_then_hides_the_panel()
	{
		GameObject[] parts = { Obj("title", false), Obj("bar", false), Obj("text", false) };
		GameObject panel = Obj("panel");
		Make<StartUpLoadingScreen>(s => { s.loadingScreen = parts; s.ref_LoadingPanel = panel; });
		// The title is still hidden at 0.45 s and shows by 0.55 s. The bar, the text and the panel
		// follow by 1.55 s, and the panel hides by 2.55 s.
		Host.Run(0.45f);
		Assert.False(parts[0].activeSelf);
		Host.Run(0.1f);
		Assert.True(parts[0].activeSelf);
		Assert.False(parts[1].activeSelf);
		Host.Run(1f);
		Assert.True(parts[1].activeSelf && parts[2].activeSelf && panel.activeSelf);
		Host.Run(1f);
		Assert.False(panel.activeSelf);
	}

	Welcome_Handling Welcome()
	{
		return Make<Welcome_Handling>(w => { w.Welcome_Note = Obj("note", false); w.Main_Menu_Buttons = Obj("menu", false); w.Tab_TO_Con = Obj("tap"); });
	}

	[Fact]
	public void Welcome_grants_the_first_cash_once_and_a_tap_opens_the_menu()
	{
		Welcome_Handling first = Welcome();
		Host.Step();
		Assert.True(first.Welcome_Note.activeSelf);
		// With no saved cash, the first launch grants 1000. A saved value of 40 marks a later
		// launch: it skips the note and keeps the 40.
		Assert.Equal(1000, PlayerPrefs.GetInt("user_cash"));
		Tap(first.Tab_TO_Con);
		Assert.False(first.Welcome_Note.activeSelf);
		Assert.True(first.Main_Menu_Buttons.activeSelf);

		PlayerPrefs.SetInt("user_cash", 40);
		Welcome_Handling next = Welcome();
		Host.Step();
		Assert.False(next.Welcome_Note.activeSelf);
		Assert.True(next.Main_Menu_Buttons.activeSelf);
		Assert.Equal(40, PlayerPrefs.GetInt("user_cash"));
	}

	[Fact]
	public void Main_menu_mutes_sounds_takes_each_tap_once_and_plays()
	{
		Make<AdsManager>(name: "ads", tag: "ad_manager");
		main_menu_car menu = Make<main_menu_car>(m =>
		{
			m.control_modes = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
			m.play_btnR = new Rect(0, 0, 100, 100); m.soundR = new Rect(100, 0, 100, 100);
			m.music_btnR = new Rect(200, 0, 100, 100); m.control_mode = new Rect(300, 0, 100, 100);
			m.settingsR = new Rect(400, 0, 100, 100); m.noR = new Rect(500, 0, 100, 100);
			m.rate_btnR = new Rect(600, 0, 100, 100);
			// The unused buttons are parked on a one-pixel spot off the row, so test clicks never
			// land on them.
			m.yesR = m.set_backR = m.achR = m.info_btnR = new Rect(0, 700, 1, 1);
		});
		Host.Step();
		Assert.Contains(AppodealAds.Unity.Api.Appodeal.BANNER_BOTTOM, AppodealAds.Unity.Api.Appodeal.Shown);

		SoundController sound = GameController.Instance.soundController;
		sound.buttonClick = new AudioClip { name = "click" };
		// These clicks land on the centres of the 100-pixel rects: 150 is sound, 250 music, 650
		// rate, 450 settings, 350 control mode and 550 no.
		Host.Click(150, 50);
		Host.Click(250, 50);
		sound.PlayButtonClick();
		Assert.False(Constants.isSoundOn() || Constants.isMusicOn() || Played("click"));
		Host.Click(150, 50);
		Assert.True(Constants.isSoundOn());

		Host.Click(650, 50);
		Assert.Single(Host.OpenedUrls);

		Host.Click(450, 50);
		Host.Click(350, 50);
		Assert.Equal(2, Constants.GetControlMode());
		Host.Click(550, 50);
		Host.Click(350, 50);
		Assert.Equal(1, Constants.GetControlMode());
		Assert.Equal(1, InGameGUI.control_modes);

		Host.Click(50, 50);
		Assert.Equal("main_game_selection", Host.ActiveScene);
		// A destroyed component compares as false, so this shows that the scene load removed the
		// menu.
		Assert.False(menu);

		main_menu_car relaunched = Make<main_menu_car>();
		Assert.Same(relaunched.sound_btn.focused, relaunched.sound_btn.normal);
		Assert.Same(relaunched.music_btn.active, relaunched.music_btn.normal);
	}

	[Fact]
	public void Mode_picker_sets_two_way_for_the_race()
	{
		With<main_menu>();
		Host.Click(500, 200);
		Assert.Equal(2, GameController.Instance.GetGameMode());
		Assert.Equal("level", Host.ActiveScene);
	}

	[Fact]
	public void Track_picker_desert_sets_the_stage()
	{
		With<location_selection>();
		Host.Click(275, 350);
		Assert.Equal(1, GameController.Instance.selectedStage);
		Assert.Equal("level", Host.ActiveScene);
	}

	[Fact]
	public void Bike_shop_wraps_buys_only_above_the_price_and_plays_the_bike()
	{
		PlayerPrefs.SetInt("user_cash", 1000);
		Make<car_selection>(c =>
		{
			// Starting from bike 1, two taps on next reach bike 3, which costs 600, so 1000 drops
			// to 400. Bike 4 costs 400, and exactly 400 is not enough, since cash must exceed the
			// price.
			c.car_prices = new[] { 0, 0, 0, 600, 400, 900, 900 };
			c.car_settings = Enumerable.Range(0, 7).Select(i => new Texture2D(1, 1)).ToArray();
			c.skin = new GUISkin { customStyles = new GUIStyle[7] };
			c.next_btnR = new Rect(0, 0, 100, 100); c.prev_btnR = new Rect(100, 0, 100, 100); c.play_btnR = new Rect(200, 0, 100, 100);
			c.backR = new Rect(0, 700, 1, 1);
		});
		Host.Step();
		Host.Click(50, 50);
		Host.Click(50, 50);
		Host.Click(250, 50);
		Assert.Equal(400, PlayerPrefs.GetInt("user_cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("car_locked3"));

		Host.Click(50, 50);
		Host.Step();
		Host.Click(250, 50);
		Assert.Equal(0, PlayerPrefs.GetInt("car_locked4"));
		Assert.Equal(400, PlayerPrefs.GetInt("user_cash"));

		// From bike 4, four taps on prev go 3, 2, 1, then wrap to 6, and next from 6 wraps to 1.
		for (int i = 0; i < 4; i++) Host.Click(150, 50);
		Assert.Equal(6, car_selection.car_selected);
		Host.Click(50, 50);
		Assert.Equal(1, car_selection.car_selected);
		Host.Click(250, 50);
		Assert.Equal("level2", Host.ActiveScene);
		Assert.Equal(1, GameController.Instance.bikeSelected);
	}

	Level_Sellection Levels()
	{
		return Make<Level_Sellection>(s =>
		{
			foreach (var f in typeof(Level_Sellection).GetFields().Where(f => f.FieldType == typeof(GameObject)))
				f.SetValue(s, Obj(f.Name, !new[] { "Cash_Panel", "No_Cash_Panel", "New_Panel" }.Contains(f.Name)));
			foreach (var f in typeof(Level_Sellection).GetFields().Where(f => f.FieldType == typeof(UILabel)))
				f.SetValue(s, With<UILabel>(f.Name));
			s.Faces = Enumerable.Range(0, 20).Select(i => Obj("face" + i, false)).ToArray();
			s.Entry_Cash_Level3 = 300; s.Entry_Cash_Level6 = 600; s.Entry_Cash_Level10 = 1000;
		});
	}

	[Fact]
	public void Level_tap_shows_fee_prize_rival_and_play_charges_and_loads()
	{
		PlayerPrefs.SetInt("user_cash", 1000);
		Level_Sellection s = Levels();
		Host.Step();
		Tap(s.Level3);
		Assert.True(s.Cash_Panel.activeSelf);
		// Level 3 charges its 300 fee and pays double, 600. Play takes the fee from 1000, leaving
		// 700.
		Assert.Equal("300", s.Show_Entry_Cash.text);
		Assert.Equal("600", s.Show_Winning_Cash.text);
		Assert.Equal(s.Names[s.Rand_Val], s.Enemy.text);
		Assert.True(s.Faces[s.Rand_Val].activeSelf);
		Assert.Equal(3, GameController.Instance.SelectedLevel);
		Assert.Equal(300, GameController.Instance.Game_Cash);

		Tap(s.Play);
		Assert.Equal(700, PlayerPrefs.GetInt("user_cash"));
		Host.Step();
		Assert.Equal("BikeSelection", Host.ActiveScene);
	}

	[Fact]
	public void Second_row_levels_reuse_fees_in_reverse_and_too_little_cash_opens_the_warning()
	{
		PlayerPrefs.SetInt("user_cash", 700);
		Level_Sellection s = Levels();
		Tap(s.Level_11);
		Assert.Equal(11, Level_Sellection.Sellected_Level);
		// Level 11 uses the level-10 fee of 1000 and level 20 uses 600, so 700 minus 600 leaves
		// 100. Then 1000 is more than 100, so the warning opens and the cash stays at 100.
		Assert.Equal("1000", s.Show_Entry_Cash.text);
		Tap(s.Level_20);
		Assert.Equal("600", s.Show_Entry_Cash.text);
		Tap(s.Play);
		Assert.False(s.No_Cash_Panel.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("user_cash"));

		Tap(s.Level_11);
		Tap(s.Play);
		Assert.True(s.No_Cash_Panel.activeSelf);
		Assert.False(s.Cash_Panel.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("user_cash"));
		Tap(s.Back_To_Cash_Panel);
		Assert.True(s.Cash_Panel.activeSelf);
		Assert.False(s.No_Cash_Panel.activeSelf);
	}

	[Fact]
	public void Level_buttons_next_and_back_swap_the_panels()
	{
		Level_Sellection s = Levels();
		Tap(s.Next);
		Assert.True(s.New_Panel.activeSelf);
		Assert.False(s.Main_panel.activeSelf);
		Tap(s.New_Back);
		Assert.True(s.Main_panel.activeSelf);
		Tap(s.Level6);
		Tap(s.Back);
		Assert.False(s.Cash_Panel.activeSelf);
		Assert.False(s.Faces[s.Rand_Val].activeSelf);
		Tap(s.Back_To_Main_Menu);
		Host.Step();
		Assert.Equal("LocationScene", Host.ActiveScene);
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(5, 4)]
	[InlineData(20, 19)]
	[InlineData(21, 0)]
	public void Lock_covers_hide_up_to_the_open_level(int open, int hidden)
	{
		// Covers 2 up to the open level are hidden, so level 5 hides covers 2 to 5. Level 21 and
		// level 0 hide none.
		PlayerPrefs.SetInt("open_level", open);
		Lock_Unlock locks = Make<Lock_Unlock>(l =>
		{
			foreach (var f in typeof(Lock_Unlock).GetFields()) f.SetValue(l, Obj(f.Name));
		});
		Host.Step();
		int[] covers = typeof(Lock_Unlock).GetFields().Where(f => !((GameObject)f.GetValue(locks)).activeSelf)
			.Select(f => int.Parse(f.Name.Substring(7))).ToArray();
		Assert.Equal(Enumerable.Range(2, hidden), covers.OrderBy(n => n));
	}

	EnemySelection Rivals(int level, int[] fees)
	{
		Level_Sellection.Sellected_Level = level;
		return Make<EnemySelection>(e =>
		{
			e.totalCoins = With<Text>(); e.ref_enemyName = With<Text>(); e.ref_entryFeesEnemy = With<Text>();
			e.ref_entryFeesPlayer = With<Text>(); e.ref_winingPrice = With<Text>();
			e.ref_enemy = With<Image>(); e.ref_loading = With<Image>();
			e.ref_play = Obj("play"); e.noCash = Obj("noCash", false);
			e.ref_particles = new[] { Obj("particles") };
			e.Faces = new Sprite[20];
			e.entryLevelsCash = fees;
		});
	}

	[Fact]
	public void Rival_search_settles_shows_fees_and_prize_and_play_when_coins_suffice()
	{
		EnemySelection e = Rivals(2, new[] { 100, 200 });
		// With no saved coins the total is 500. Level 2 takes the second fee, 200, and the prize
		// doubles it to 400. The search settles within 3 s.
		Assert.Equal("500", e.totalCoins.text);
		Assert.Equal("200", e.ref_entryFeesPlayer.text);
		Assert.False(e.ref_play.activeSelf);
		Host.Run(3f);
		Assert.Equal("200", e.ref_entryFeesEnemy.text);
		Assert.Equal("400", e.ref_winingPrice.text);
		Assert.True(e.ref_play.activeSelf);
		Assert.False(e.ref_loading.enabled);
		Assert.Equal(400, GameController.Instance.getcashAmount());
		Assert.Contains(e.ref_enemyName.text, e.Names.Skip(10));

		GameObject[] screens = { Obj("s0"), Obj("s1"), Obj("s2", false) };
		Make<UIScreensHandler>(h => h.screens = screens);
		e.disableMe();
		Assert.Equal(new[] { false, false, true }, screens.Select(s => s.activeSelf));
		Assert.False(e.gameObject.activeSelf);
	}

	[Fact]
	public void Rival_search_without_enough_coins_opens_no_cash()
	{
		// 150 coins are below the 200 fee, so play stays hidden.
		PlayerPrefs.SetInt("TotalCoins", 150);
		EnemySelection e = Rivals(2, new[] { 100, 200 });
		Host.Run(3f);
		Assert.False(e.ref_play.activeSelf);
		Assert.True(e.noCash.activeSelf);
	}

	[Fact]
	public void Quit_dialog_no_returns_to_the_menu_and_links_open()
	{
		QuitUIController quit = Make<QuitUIController>(q => { q.mainMenu = Obj("menu", false); q.exitMenu = Obj("exit"); });
		quit.NoPressed();
		Assert.True(quit.mainMenu.activeSelf);
		Assert.False(quit.exitMenu.activeSelf);
		quit.MoreGamesPressed();
		quit.Game2Pressed();
		Assert.Equal(2, Host.OpenedUrls.Distinct().Count(u => u.StartsWith("https://play.google.com/store/apps/")));
		quit.RateUsPressed();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.elvorio.simplerally.free", Host.OpenedUrls.Last());
		quit.YesPressed();
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void More_games_fills_buttons_from_the_chosen_store_of_a_local_catalogue()
	{
		string file = Path.Combine(Path.GetTempPath(), "more_games_test.xml");
		string games = string.Concat(Enumerable.Range(1, 3).Select(i =>
			"<Game><GameIcon>i" + i + "</GameIcon><GameScreenshot>file:///nowhere/s" + i + ".png</GameScreenshot><PlayStoreLink>https://store.example/g" + i + "</PlayStoreLink></Game>"));
		// The catalogue first lists another store, which must be ignored. Only the three TAG games
		// fill buttons, leaving buttons 3 and 4 unused.
		File.WriteAllText(file, "<MoreGames><Android><QualeTia><Game><GameIcon>x</GameIcon><GameScreenshot>q</GameScreenshot><PlayStoreLink>https://store.example/other</PlayStoreLink></Game></QualeTia><TAG>" + games + "</TAG></Android></MoreGames>");
		Button[] buttons = Enumerable.Range(0, 5).Select(i => { Button b = With<Button>("game" + i); b.gameObject.AddComponent<Image>(); return b; }).ToArray();
		ReadData data = Make<ReadData>(r => { r.URL = "file://" + file; r.StoreName = ReadData.Store.TAG; r.MoreGamesPanel = buttons; });
		Host.Run(0.1f);
		Assert.Equal(3, data.PlayStoreLink.Length);
		foreach (Button b in buttons) b.onClick.Invoke();
		Assert.Equal(new[] { "https://store.example/g1", "https://store.example/g2", "https://store.example/g3" }, Host.OpenedUrls.OrderBy(u => u));
		Assert.NotNull(buttons[0].GetComponent<Image>().overrideSprite);
		Assert.Null(buttons[3].GetComponent<Image>().overrideSprite);

		// Six entries that repeat the same three games still fill only three buttons.
		File.WriteAllText(file, "<MoreGames><Android><TAG>" + games + games + "</TAG></Android></MoreGames>");
		buttons = Enumerable.Range(0, 5).Select(i => { Button b = With<Button>("repeat" + i); b.gameObject.AddComponent<Image>(); return b; }).ToArray();
		Make<ReadData>(r => { r.URL = "file://" + file; r.StoreName = ReadData.Store.TAG; r.MoreGamesPanel = buttons; });
		Host.Run(0.1f);
		Assert.Equal(3, buttons.Count(b => b.GetComponent<Image>().overrideSprite != null));
	}

	[Fact]
	public void Loading_bar_hides_the_button_shows_progress_and_loads()
	{
		LoadingBar bar = Make<LoadingBar>(b => { b.ContinueBtn = Obj("continue"); b.ProgressBarPanel = Obj("progress", false); b.loadingSlider = With<Image>(); b.SceneName = "level2"; });
		bar.ContinueBtnPressed();
		Assert.False(bar.ContinueBtn.activeSelf);
		Assert.True(bar.ProgressBarPanel.activeSelf);
		// 0.2 s is enough for the requested scene to become active.
		Host.Run(0.2f);
		Assert.Equal("level2", Host.ActiveScene);
	}
}
