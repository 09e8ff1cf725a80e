// The start: the host's part for one race of the level named on the command line (default 1). It makes
// the objects the race scene would hold, presses continue, holds the up arrow and steps 1/60 s frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

static class Program
{
	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Roots start inactive and are kept in roots, so no Awake or OnEnable runs until Main has
	/// wired every field and switches them all on together. Children keep their own active flag and
	/// follow their root.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		else { go.SetActive(false); roots.Add(go); }
		return go;
	}

	/// <summary>
	/// set runs right after AddComponent while the root is still inactive, so the fields are in
	/// place before the component wakes.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	static int Main(string[] args)
	{
		// A non-numeric argument makes int.Parse throw, and no range is checked here.
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		// What the menus before the race leave behind: the level picked and its entry fee paid.
		Level_Sellection.Sellected_Level = level;
		GameController game = GameController.Instance;
		// Level 3 leaves 300.
		game.Game_Cash = 100 * level;
		// Read before any frame runs, to compare with the count printed at the end.
		int coinsBefore = game.storeManager.GetTotalCoinsCount();

		GameObject cam = Make("Main Camera", "MainCamera");
		cam.transform.position = new Vector3(30, 5, -10);
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		Add<MotionBlur>(cam);
		Add<CamSmoothFollow>(cam);
		Add<play_audio>(cam);

		GameObject hud = Make("InGameGUI", "game_gui");
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[] { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		GameObject levelClear = Make("LevelClear", "Untagged", hud);
		// Starts hidden. The race loop below ends as soon as something shows it.
		levelClear.SetActive(false);
		Add<GameStatePanel>(levelClear, p => { p.isLevelClearState = true; p.luckyLevels = new int[0]; });
		InGameGUI gui = Add<InGameGUI>(hud, g =>
		{
			g.skin = skin;
			g.fire_btn = Add<GUITexture>(hud);
			g.gui_buttons = Make("GUI_Buttons", "Untagged", hud);
			g.pausePanel = Make("Pause", "Untagged", hud);
			g.gameOverPanel = Make("GameOver", "Untagged", hud);
			g.levelClear = levelClear;
		});

		GameObject player = Make("Player", "Player");
		player.transform.position = new Vector3(30, 0, 0);
		Add<BoxCollider>(player);
		GameObject nitro = Make("Nitro", "Untagged", player);
		Add<Boost_Click>(nitro, b => { b.Blur_Handler = cam; b.Nitro_Value = Add<Image>(nitro); });
		Add<player_controls>(player, p =>
		{
			p.Anim = Add<Animation>(player);
			p.animator = player;
			p.child = Make("Bike", "Untagged", player);
			Add<MeshRenderer>(p.child);
			p.Nitro_Click = nitro;
			p.Boost_Value = nitro.GetComponent<Image>();
			p.Slider = Add<Image>(player);
			p.Nitro_Label = Add<UILabel>(nitro);
			p.Flare_Effect = Make("Flare", "Untagged", player);
			p.bat = Make("Bat", "Untagged", player);
			p.Player_Die_Ticker = Make("Die_Ticker", "Untagged", player);
			p.Main_Cam = cam;
			p.side_way_prefab = Host.Prefab("Dust");
			p.rocket_prefab = Host.Prefab("Rocket");
			p.rocket_pos = player.transform;
		});

		Enemy_Bike_AI[] rivals = new Enemy_Bike_AI[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject rival = Make("Rival " + (i + 1), "Enemy");
			// Rival i sits at x = 24.5 + 3.75i, z = 20 + 5i, so the fourth is at (35.75, 0, 35).
			rival.transform.position = new Vector3(24.5f + i * 3.75f, 0, 20 + 5 * i);
			rivals[i] = Add<Enemy_Bike_AI>(rival);
		}
		GameObject race = Make("Race");
		Find_Distance distance = Add<Find_Distance>(race);
		Add<Levels_Handling>(race, l =>
		{
			l.Enim_Bike = rivals[0].gameObject; l.Enim_Bike2 = rivals[1].gameObject;
			l.Enim_Bike3 = rivals[2].gameObject; l.Enim_Bike4 = rivals[3].gameObject;
			l.Distance_Handling = race;
			l.Max_Speed_Level1 = 30; l.Max_Speed_Level2 = 32; l.Max_Speed_Level3 = 34; l.Max_Speed_Level4 = 36; l.Max_Speed_Level5 = 38;
			l.Max_Speed_Level6 = 40; l.Max_Speed_Level7 = 41; l.Max_Speed_Level8 = 42; l.Max_Speed_Level9 = 43; l.Max_Speed_Level10 = 44;
			l.Max_Dis_To_Beat_lvl1 = 100; l.Max_Dis_To_Beat_lvl2 = 110; l.Max_Dis_To_Beat_lvl3 = 120; l.Max_Dis_To_Beat_lvl4 = 130;
			l.Max_Dis_To_Beat_lvl5 = 140; l.Max_Dis_To_Beat_lvl6 = 150; l.Max_Dis_To_Beat_lvl7 = 160; l.Max_Dis_To_Beat_lvl8 = 170;
			l.Max_Dis_To_Beat_lvl9 = 180; l.Max_Dis_To_Beat_lvl10 = 190; l.Max_Dis_To_Beat_lvl11 = 200; l.Max_Dis_To_Beat_lvl12 = 210;
			l.Max_Dis_To_Beat_lvl13 = 220; l.Max_Dis_To_Beat_lvl14 = 230; l.Max_Dis_To_Beat_lvl15 = 240; l.Max_Dis_To_Beat_lvl16 = 250;
			l.Max_Dis_To_Beat_lvl17 = 260; l.Max_Dis_To_Beat_lvl18 = 270; l.Max_Dis_To_Beat_lvl19 = 280; l.Max_Dis_To_Beat_lvl120 = 290;
		});
		Add<Enemy_Handling>(race, e => { e.Bike_2 = rivals[1].gameObject; e.Bike_3 = rivals[2].gameObject; e.Bike_4 = rivals[3].gameObject; });

		GameObject tab = Make("Tab_To_Continue");
		Tab_TO_Continue pre = Add<Tab_TO_Continue>(tab, t =>
		{
			t.Distance = race; t.In_Game_GUI = hud; t.GUI_Buttons = gui.gui_buttons;
			t.Tab_To_Cont = Make("Tap_To_Continue", "Untagged", tab); t.Tab_Btn = Make("Tab_Btn", "Untagged", tab);
			t.Tab_Panel = Make("Tab_Panel", "Untagged", tab); t.Conditions_Panel = Make("Conditions_Panel", "Untagged", tab);
			t.Game_Play_Panel = Make("Game_Play_Panel", "Untagged", tab);
			t.Show_Dist = Add<Text>(tab); t.Show_Price = Add<Text>(t.Tab_Panel); t.Show_Conditions = Add<Text>(t.Conditions_Panel);
			t.Player_Anim = player.GetComponent<Animation>();
		});

		foreach (GameObject go in roots)
			if (go.tag != "Enemy" || go == rivals[0].gameObject) go.SetActive(true);
		// This first frame runs every Start before the texts are read.
		Host.Step();
		Console.WriteLine("Level " + level + ": " + pre.Show_Conditions.text + " Beat by " + pre.Show_Dist.text);

		pre.Tab_To_Cont.SendMessage("OnClick");
		pre.conditionalPanelClicked();
		Host.Hold(KeyCode.UpArrow, true);
		// At most 60 × 60 = 3600 frames of 1/60 s, one minute of race, and it stops early once
		// LevelClear is active. Every 120 frames, two seconds, it prints Host.Texts.
		for (int frame = 1; frame <= 60 * 60 && !levelClear.activeSelf; frame++)
		{
			Host.Step();
			if (frame % 120 == 0) Console.WriteLine((frame / 60) + " s: " + string.Join(" | ", Host.Texts));
		}
		Host.Step();

		Console.WriteLine(levelClear.activeSelf ? "Level cleared." : "Level not cleared.");
		Console.WriteLine("Coins before: " + coinsBefore + ", after: " + game.storeManager.GetTotalCoinsCount());
		// Returns 0 whether or not the level was cleared.
		return 0;
	}
}
