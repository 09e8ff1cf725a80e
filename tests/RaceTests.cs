using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>A race scene as the level holds it: camera, HUD, the player's bike and one rival.</summary>
public abstract class RaceTest : GameTest
{
	protected GameObject player, cam, levelClear, pausePanel, gameOverPanel, dieTicker;
	protected player_controls bike;
	protected InGameGUI gui;
	protected Boost_Click boost;
	protected Enemy_Bike_AI rival;
	protected Find_Distance distance;
	protected play_audio sounds;

	protected static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Builds one race scene. Every reference is wired before the roots are switched on together,
	/// so their components start with the whole scene in place.
	/// </summary>
	protected void Build(float distanceToBeat = 1e6f)
	{
		cam = Obj("Main Camera", false, "MainCamera");
		cam.transform.position = new Vector3(30, 5, -10);
		cam.AddComponent<Camera>(); cam.AddComponent<AudioSource>(); cam.AddComponent<MotionBlur>(); cam.AddComponent<CamSmoothFollow>();
		sounds = cam.AddComponent<play_audio>();
		// Each sound field gets a clip named after the field, so Played can check a sound by its
		// field name, such as "accident_sound".
		foreach (var f in typeof(play_audio).GetFields().Where(f => f.FieldType == typeof(AudioClip))) f.SetValue(sounds, Clip(f.Name));
		sounds.destroy_explosion = Host.Prefab("Explosion");

		GameObject hud = Obj("InGameGUI", false, "game_gui");
		GameObject Child(string name, GameObject parent) { GameObject go = Obj(name); go.transform.parent = parent.transform; return go; }
		levelClear = Child("LevelClear", hud);
		// The panels and the die ticker start hidden, so later asserts can see them being shown.
		levelClear.SetActive(false);
		GameStatePanel clear = levelClear.AddComponent<GameStatePanel>();
		clear.isLevelClearState = true;
		gui = hud.AddComponent<InGameGUI>();
		gui.skin = new GUISkin { customStyles = new GUIStyle[4] };
		gui.fire_btn = hud.AddComponent<GUITexture>();
		gui.gui_buttons = Child("GUI_Buttons", hud);
		gui.pausePanel = pausePanel = Child("Pause", hud);
		pausePanel.SetActive(false);
		gui.gameOverPanel = gameOverPanel = Child("GameOver", hud);
		gameOverPanel.SetActive(false);
		gui.levelClear = levelClear;
		// Clicks at (50, 50) in the HUD tests land inside this rect and press pause.
		gui.pauseBtnR = new Rect(0, 0, 100, 100);

		player = Obj("Player", false, "Player");
		player.transform.position = new Vector3(30, 0, 0);
		player.AddComponent<BoxCollider>();
		GameObject nitro = Child("Nitro", player);
		boost = nitro.AddComponent<Boost_Click>();
		boost.Blur_Handler = cam;
		boost.Nitro_Value = nitro.AddComponent<Image>();
		boost.ref_anim = player.AddComponent<Animation>();
		bike = player.AddComponent<player_controls>();
		bike.Anim = boost.ref_anim;
		bike.animator = player;
		bike.child = Child("Bike", player);
		bike.child.AddComponent<MeshRenderer>();
		bike.Nitro_Click = nitro;
		bike.Boost_Value = boost.Nitro_Value;
		bike.Slider = player.AddComponent<Image>();
		bike.Nitro_Label = nitro.AddComponent<UILabel>();
		bike.Flare_Effect = Child("Flare", player);
		bike.bat = Child("Bat", player);
		bike.Player_Die_Ticker = dieTicker = Child("Die_Ticker", player);
		dieTicker.SetActive(false);
		bike.Main_Cam = cam;
		bike.side_way_prefab = Host.Prefab("Dust");
		bike.rocket_prefab = Host.Prefab("Rocket");
		bike.rocket_prefab.AddComponent<rocket>();
		bike.rocket_pos = player.transform;
		bike.fire_btn = player.AddComponent<GUITexture>();
		// Touches at (50, 50) in the missile tests land inside this inset and fire.
		bike.fire_btn.pixelInset = new Rect(0, 0, 100, 100);
		// One texture stands in for the brake, left and right buttons.
		bike.break_gui = bike.left_btn = bike.right_btn = player.AddComponent<GUITexture>();

		GameObject enemy = Obj("Rival", false, "Enemy");
		// The rival starts 20 ahead of the player in z, and the win tests measure the lead from
		// here.
		enemy.transform.position = new Vector3(28.25f, 0, 20);
		rival = enemy.AddComponent<Enemy_Bike_AI>();
		bike.Slow_Enim = enemy;
		distance = Obj("Distance", false).AddComponent<Find_Distance>();
		// The default of 1e6 means an ordinary ride never clears the level.
		distance.Distance_To_Beat_Enim = distanceToBeat;

		// Switching on the roots together comes last, after all wiring, and one step then lets
		// them start.
		foreach (GameObject go in new[] { cam, hud, player, enemy, distance.gameObject }) go.SetActive(true);
		Host.Step();
	}

	/// <summary>A traffic car as the spawners hold them: on layer 9, with a body, a box and a model.</summary>
	protected static car_AI Car(Vector3 position)
	{
		GameObject go = Obj("Car", false, "AI_car");
		go.layer = 9;
		go.transform.position = position;
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
		GameObject model = Obj("Model");
		model.AddComponent<MeshRenderer>();
		model.transform.parent = go.transform;
		car_AI car = go.AddComponent<car_AI>();
		go.SetActive(true);
		// One step lets the car's components run before the test uses it.
		Host.Step();
		return car;
	}
}

public class RaceTests : RaceTest
{
	[Fact]
	public void Ride_speeds_up_brakes_steers_and_counts_distance_and_score()
	{
		main_menu.game_mode = 2;
		Build();
		Host.Hold(KeyCode.UpArrow, true);
		Host.Run(5);
		// 74 is the top speed for bike 0, so the speed must still be climbing after five seconds.
		Assert.InRange(bike.player_speed, 40, 74);
		Assert.True(bike.total_distance > 1);
		Host.Hold(KeyCode.UpArrow, false);
		bike.racePressed();
		Host.Run(9);
		Assert.True(bike.total_score > 0);
		bike.raceRelease();

		Host.Hold(KeyCode.DownArrow, true);
		Host.Run(3);
		// Braking settles the speed at 15.
		Assert.Equal(15, bike.player_speed, 1);
		Host.Hold(KeyCode.DownArrow, false);

		float z = player.transform.position.z;
		Host.Hold(KeyCode.LeftArrow, true);
		Host.Run(4);
		// Steering left stops at x 23.14, starting from 30.
		Assert.Equal(23.14f, player.transform.position.x, 3);
		// Distance in the opposite lane grows, but by at most a hundredth of the z covered since
		// steering began.
		Assert.InRange(bike.opposit_lane_dis, 0.01f, (player.transform.position.z - z) / 100);
		Assert.True(Played("accident_sound"));
		Assert.NotNull(GameObject.Find("Dust(Clone)"));
		Host.Hold(KeyCode.LeftArrow, false);
		Host.Hold(KeyCode.RightArrow, true);
		Host.Run(6);
		// Steering right stops at x 36.9.
		Assert.Equal(36.9f, player.transform.position.x, 3);
		float opposing = bike.opposit_lane_dis;
		// Moving the bike directly, with no key held, must leave the count unchanged for that
		// step.
		player.transform.position = new Vector3(25, 0, player.transform.position.z);
		Host.Step();
		Assert.Equal(opposing, bike.opposit_lane_dis);
	}

	[Theory]
	[InlineData(0, 74)]
	[InlineData(6, 87)]
	public void Top_speed_follows_the_bike_and_is_never_reached(int bikeChoice, float top)
	{
		car_selection.car_selected = bikeChoice;
		Build();
		Host.Hold(KeyCode.UpArrow, true);
		Host.Run(50);
		// The speed comes within 1 of the bike's top speed but stays strictly below it.
		Assert.InRange(bike.player_speed, top - 1, top - 0.0001f);
	}

	[Fact]
	public void Nitro_boosts_from_a_full_gauge_drains_and_ends_after_three_seconds()
	{
		Build();
		float before = bike.player_speed;
		boost.prssedState(true);
		Host.Step();
		// A full gauge adds 18 to the speed at once.
		Assert.Equal(before + 18, bike.player_speed, 1);
		Assert.True(bike.Flare_Effect.activeSelf);
		Assert.True(cam.GetComponent<CamSmoothFollow>().Nitro_Press);
		Assert.True(boost.ref_anim.IsPlaying("wheelie"));
		Host.Run(1);
		Assert.True(boost.Nitro_Value.fillAmount < 0.99f);
		// 1 + 2.1 seconds passes the three-second boost, so the boost has ended and the gauge is
		// nearly empty.
		Host.Run(2.1f);
		Assert.False(boost.Boost_Is_Press);
		Assert.True(boost.Nitro_Value.fillAmount < 0.1f);
		Assert.False(cam.GetComponent<CamSmoothFollow>().Nitro_Press);
		Assert.False(bike.Flare_Effect.activeSelf);
	}

	[Fact]
	public void Nitro_gauge_fills_only_above_speed_35_and_a_low_gauge_gives_no_boost()
	{
		Build();
		// At the starting speed the gauge gains nothing. Only speeds above 35 fill it.
		boost.Nitro_Value.fillAmount = 0;
		Host.Run(1);
		Assert.Equal(0, boost.Nitro_Value.fillAmount);
		bike.player_speed = 50;
		Host.Hold(KeyCode.UpArrow, true);
		Host.Run(1);
		// One second above 35 fills between 0.3 and 0.5 of the gauge.
		Assert.InRange(boost.Nitro_Value.fillAmount, 0.3f, 0.5f);

		// A gauge at 0.1 is too low to boost, so the speed barely moves and no wheelie plays.
		boost.Nitro_Value.fillAmount = 0.1f;
		float before = bike.player_speed;
		boost.prssedState(true);
		Host.Step();
		Assert.True(bike.player_speed < before + 1);
		Assert.False(boost.ref_anim.IsPlaying("wheelie"));

		// The 3.1 seconds let the press end before the OnPress message path is tried.
		Host.Run(3.1f);
		Assert.False(boost.Boost_Is_Press);
		// The clip is set before the press, so Played can find it by name.
		boost.Nitro_Sound = Clip("nitro");
		boost.Nitro_Value.fillAmount = 1;
		boost.SendMessage("OnPress", true);
		Assert.True(boost.Boost_Is_Press);
		Assert.True(Played("nitro"));
	}

	[Fact]
	public void Missile_fires_once_per_cooldown_charges_the_store_and_blows_up_a_car()
	{
		PlayerPrefs.SetInt("Missiles", 2);
		Build();
		int missiles = bike.missiles_avail;
		// missiles_avail is the stored count plus 1 to 3: here 3 to 5.
		Assert.InRange(missiles, 2 + 1, 2 + 3);
		Touch fire = new Touch { position = new Vector2(50, 50), phase = TouchPhase.Began };
		Host.Touches(fire);
		Host.Step();
		// Clearing the touches keeps the tap from repeating on the next step.
		Host.Touches();
		Assert.Equal(missiles - 1, bike.missiles_avail);
		// A touch shot is taken from the stored count, so 2 becomes 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Missiles"));
		GameObject shot = GameObject.Find("Rocket(Clone)");
		Assert.NotNull(shot);

		// A second shot inside the cooldown is refused and plays the no-missile sound.
		Host.Touches(fire);
		Host.Step();
		Host.Touches();
		Assert.Equal(missiles - 1, bike.missiles_avail);
		Assert.True(Played("missile_no_avail"));

		car_AI car = Car(new Vector3(30, 0, 60));
		car.make_enable(1);
		shot.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Assert.Equal(1, InGameGUI.car_destroyed);
		Assert.True(Played("car_explosion"));
		// Destroy takes effect after the step. A destroyed Unity object then compares as false.
		Host.Step();
		Assert.False(shot);
		Assert.False(car.is_active);
		// A hit car is switched off where it stands, not moved.
		Assert.Equal(new Vector3(30, 0, 60), car.transform.position);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));

		// Seven seconds clears the cooldown.
		Host.Run(7);
		Host.Touches(fire);
		Host.Step();
		Assert.Equal(missiles - 2, bike.missiles_avail);
	}

	[Fact]
	public void Space_fires_without_charging_the_store()
	{
		PlayerPrefs.SetInt("Missiles", 2);
		Build();
		int missiles = bike.missiles_avail;
		Host.Hold("space", true);
		Host.Step();
		Host.Hold("space", false);
		Host.Step();
		Assert.Equal(missiles - 1, bike.missiles_avail);
		// A shot fired with space leaves the stored count at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Missiles"));
	}

	[Fact]
	public void Slow_crash_stuns_then_recovers_and_slows_the_rival()
	{
		Build();
		rival.Enim_Max_Racing_Speed = 30;
		Host.Run(5);
		float riding = rival.transform.position.z;
		car_AI car = Car(new Vector3(30, 0, 5));
		car.make_enable(1);
		player.SendMessage("OnCollisionEnter", new Collision(car.GetComponent<Collider>()));
		// A slow crash sets the speed to 12 at once.
		Assert.Equal(12, bike.player_speed);
		Assert.False(car.GetComponent<BoxCollider>().enabled);
		Host.Run(0.1f);
		// The bike model is hidden during the stun and is back within a second.
		Assert.False(bike.child.activeSelf);
		float slowed = rival.transform.position.z;
		Host.Run(1);
		Assert.True(bike.child.activeSelf);
		// 30 × 1.1 × 0.9 = 29.7 bounds what the rival may cover in that second, so it must be
		// running slower than before.
		Assert.True(rival.transform.position.z - slowed < 30 * 1.1f * 0.9f);
	}

	[Fact]
	public void Rival_hits_take_health_with_immunity_and_at_zero_open_game_over()
	{
		Build();
		gui.Now_Show = true;
		GameObject bat = Obj("Bat", true, "Enim_Bat");
		Collider hit = bat.AddComponent<BoxCollider>();
		// Waiting 2.1 s before the first hit, and again at 296, keeps each counted hit outside the
		// immunity. That immunity is why the immediate second hit takes nothing.
		Host.Run(2.1f);
		player.SendMessage("OnTriggerEnter", hit);
		Assert.Equal(90, bike.Health);
		// The slider shows Health out of 100: 90 gives 0.9.
		Assert.Equal(0.9f, bike.Slider.fillAmount, 3);
		player.SendMessage("OnTriggerEnter", hit);
		Assert.Equal(90, bike.Health);
		bike.close_calls = 4;
		gui.call_game_end();
		// 520 is the store's starting 500 plus 20.
		Assert.Equal(520, PlayerPrefs.GetInt("TotalCoins"));

		bike.Health = 10;
		Host.Run(2.1f);
		player.SendMessage("OnTriggerEnter", hit);
		Assert.True(dieTicker.activeSelf);
		Assert.False(player.GetComponent<BoxCollider>().enabled);
		// 4.1 s after the die ticker, time is frozen and game over shows.
		Host.Run(4.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(gameOverPanel.activeSelf);
	}

	[Fact]
	public void Leading_the_rival_by_the_distance_wins_and_the_level_clear_pays()
	{
		Level_Sellection.Sellected_Level = 3;
		GameController.Instance.Game_Cash = 100;
		Build(100);
		Host.Step();
		Assert.False(levelClear.activeSelf);
		// A z of 121 against the rival near 20 leads by about 101, just over the 100 to beat.
		player.transform.position = new Vector3(30, 0, 121);
		Host.Step();
		Assert.True(levelClear.activeSelf);
		Assert.False(bike.bat.activeSelf);
		Assert.True(bike.Anim.IsPlaying("wheelie"));
		Assert.Equal(0, Time.timeScale);
		// The payout lands one step after the panel shows: 500 starting, plus 100 cash, plus 3 ×
		// 30 for level 3, making 690.
		Host.Step();
		Assert.Equal(500 + 100 + 3 * 30, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Win_needs_the_lead_over_the_farthest_active_rival()
	{
		Build(100);
		GameObject far = Obj("Far", false, "Enemy");
		far.transform.position = new Vector3(32, 0, 80);
		// 150 against the far rival's 80 is a lead of only 70, so the win waits until that rival
		// is switched off.
		player.transform.position = new Vector3(30, 0, 150);
		far.SetActive(true);
		Host.Step();
		Assert.False(levelClear.activeSelf);
		far.SetActive(false);
		Host.Step();
		Assert.True(levelClear.activeSelf);
	}

	[Fact]
	public void Hud_shows_the_ride_and_pause_freezes_until_resume()
	{
		// The ads manager is needed for the interstitial that pausing asks for.
		Make<AdsManager>();
		PlayerPrefs.SetInt("highest_score", 42);
		Build();
		gui.Now_Show = true;
		Host.Hold(KeyCode.UpArrow, true);
		Host.Run(3);
		Assert.Contains("Best Score : 42", Host.Texts);
		string speed = Host.Texts.Single(t => t.EndsWith(" KmH"));
		// The HUD shows the speed doubled, as KmH, within ±2.
		Assert.InRange(float.Parse(speed.Split(' ')[0]), bike.player_speed * 2 - 2, bike.player_speed * 2 + 2);
		Assert.Contains(Host.Texts, t => t.StartsWith("x") && t == "x" + bike.missiles_avail);

		Host.Click(50, 50);
		Assert.Equal(0, Time.timeScale);
		Assert.True(InGameGUI.is_paused);
		Assert.False(gui.gui_buttons.activeSelf);
		// The pause panel appears one step after the click. Time is already frozen by then.
		Host.Step();
		Assert.True(pausePanel.activeSelf);
		float z = player.transform.position.z;
		Host.Run(1);
		Assert.Equal(z, player.transform.position.z);
		Assert.Contains(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL, AppodealAds.Unity.Api.Appodeal.Shown);

		gui.resume();
		Host.Run(1);
		Assert.True(player.transform.position.z > z);
		Assert.False(pausePanel.activeSelf);
	}

	[Theory]
	[InlineData("mainmenu", "MainMenu")]
	[InlineData("replay", "level2")]
	public void Hud_main_menu_and_replay_reset_time_and_load(string button, string scene)
	{
		Build();
		gui.Now_Show = true;
		// Pausing first makes the reset of time and audio visible.
		Host.Click(50, 50);
		gui.SendMessage(button);
		Assert.Equal(1, Time.timeScale);
		Assert.False(InGameGUI.is_paused);
		Assert.False(AudioListener.pause);
		Host.Step();
		Assert.Equal(scene, Host.ActiveScene);
	}
}
