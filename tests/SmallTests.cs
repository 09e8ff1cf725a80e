using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallTests : RaceTest
{
	[Fact]
	public void Sound_controller_plays_what_sound_and_music_settings_allow()
	{
		SoundController sound = GameController.Instance.soundController;
		sound.music = Clip("music"); sound.hit = Clip("hit"); sound.engineIdle = Clip("idle");
		AudioSource[] sources = sound.gameObject.GetComponents<AudioSource>();
		sound.PlayInGameMusic();
		sound.bikeHit();
		sound.bikeEngine();
		Assert.True(Played("music") && Played("hit") && Played("idle"));
		Assert.True(sources[0].loop && sources[0].isPlaying);
		sound.ref_BikerSound(false);
		Assert.True(sources[1].mute);
		sound.ref_BikerSound(true);
		Assert.False(sources[1].mute);

		// Clearing the record first means the empty check below covers only the calls made after
		// both settings are set to 1.
		Host.Played.Clear();
		Constants.setSound(1);
		Constants.setMusic(1);
		sound.PlayInGameMusic();
		sound.bikeHit();
		sound.bikeEngine();
		Assert.Empty(Host.Played);
		Constants.setMusic(0);
		// A setting of 1 turns it off and 0 turns it on: with sound left at 1 and music set to 0,
		// music is on and sound is off.
		Assert.True(Constants.isMusicOn() && !Constants.isSoundOn());
	}

	[Fact]
	public void Engine_pitch_follows_the_gear_band_and_effect_messages_play_their_clip()
	{
		Build();
		sound_controller engine = Make<sound_controller>(e => e.gameObject.AddComponent<AudioSource>());
		AudioSource source = engine.GetComponent<AudioSource>();
		Host.Run(3);
		Assert.Equal(0.9f, source.pitch, 2);
		bike.enabled = false;
		bike.player_speed = 60;
		Host.Step();
		Assert.True(Played("gear_up"));
		Host.Run(4);
		Assert.Equal(1.4f, source.pitch, 2);

		foreach (string effect in new[] { "brake_sound", "horn_sound", "crash_sound", "gear_down" })
		{
			// Builds the message from the clip name, so "brake_sound" sends "play_brake_sound" and
			// "gear_down" sends "play_gear_down".
			cam.SendMessage("play_" + effect.Replace("_sound", "") + (effect.EndsWith("_sound") ? "_sound" : ""));
			Assert.True(Played(effect));
		}
		// A scale below 1 makes it visible that the explosion puts the time scale back to 1 within
		// three seconds.
		Time.timeScale = 0.4f;
		cam.SendMessage("make_explosion", Vector3.zero);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Host.Run(3);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Prefab_at_point_copies_onto_the_surface_under_the_mouse_at_most_once_per_rate()
	{
		GameObject wall = Obj("Wall");
		wall.transform.position = new Vector3(0, 0, 10);
		wall.AddComponent<BoxCollider>().size = new Vector3(20, 20, 1);
		GameObject copy = Host.Prefab("Copy");
		Make<PrefabAtPoint>(p => { p.gameObject.AddComponent<Camera>(); p.@object = copy.transform; p.rate = 0.5f; });
		Host.Mouse(new Vector3(640, 400, 0));
		Host.Hold("mouse 0", true);
		// At rate 0.5, a 1.2 s hold yields three copies: one at once, then one each 0.5 s.
		Host.Run(1.2f);
		GameObject[] copies = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Copy(Clone)").ToArray();
		Assert.Equal(3, copies.Length);
		// The wall centred at z 10 with depth 1 has its near face at z 9.5. The copy sits on the
		// hit point with its up axis along the surface normal.
		Assert.Equal(new Vector3(0, 0, 9.5f), copies[0].transform.position);
		Assert.True((copies[0].transform.up - Vector3.back).magnitude < 1e-3f);
	}

	[Fact]
	public void Small_effects_fade_rise_expire_spin_and_speed_up()
	{
		text_effect text = Make<text_effect>(t => t.gameObject.AddComponent<TextMesh>());
		auto_destroy temporary = With<auto_destroy>();
		rotate wheel = With<rotate>();
		rotate_mainMenu stand = With<rotate_mainMenu>();
		MOveForward rocketTrail = With<MOveForward>();
		Host.Step();
		Assert.Equal(45, text.transform.eulerAngles.x, 2);
		Assert.Equal(0.98f, text.GetComponent<TextMesh>().color.a, 3);
		Assert.Equal(0.025f, text.transform.position.y, 4);
		Assert.Equal(6, wheel.transform.eulerAngles.x, 2);
		Assert.Equal(0.5f, rocketTrail.transform.position.z, 4);
		Host.Step();
		Assert.Equal(1.5f, rocketTrail.transform.position.z, 4);
		Host.Run(1f);
		Assert.Equal(31f, stand.transform.eulerAngles.y, 1);
		Assert.True(temporary);
		Host.Run(0.6f);
		Assert.False(temporary);
		Assert.True(text);
		Host.Run(0.5f);
		Assert.False(text);
	}

	[Fact]
	public void Scroll_item_shows_its_name_and_removing_it_shrinks_the_list()
	{
		RectTransform content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
		DynamicScrollView view = Make<DynamicScrollView>(v => { v.content = content; v.itemHeight = 100; });
		ScrollItem[] items = Enumerable.Range(0, 3).Select(i => Make<ScrollItem>(s => { s.indexText = With<Text>(); s.dynamicScrollView = view; s.transform.parent = content; }, "Item" + i)).ToArray();
		Assert.Equal("Item1", items[1].indexText.text);
		items[1].OnRemoveMe();
		// Three items of height 100, less the removed one, leave 200.
		Assert.Equal(200, content.sizeDelta.y);
		Assert.Equal(2, content.childCount);
	}

	[Fact]
	public void Enemy_manager_spawns_ahead_once_per_three_seconds()
	{
		GameObject enemy = Host.Prefab("Enemy");
		Enemy_Manager manager = Make<Enemy_Manager>(m => m._New__Enemy = enemy);
		Host.Step();
		// The manager stops time on its first step, so the scale is set back to 1 for the spawn
		// timer to run.
		Assert.Equal(0, Time.timeScale);
		Time.timeScale = 1;
		Host.Run(3.1f);
		manager.New_Enemy(new Vector3(30, 0, 10));
		// Both calls fall in the same three-second window, so only one enemy may appear.
		manager.Send_New_Enemy(new Vector3(30, 0, 10));
		GameObject spawned = GameObject.Find("Enemy(Clone)");
		Assert.InRange(spawned.transform.position.x, 30, 49);
		// Spawned from z 10, the enemy lands at z 160. The next one from the same point lands at z
		// 210.
		Assert.Equal(160, spawned.transform.position.z);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Enemy(Clone)");
		Host.Run(3.1f);
		manager.Send_New_Enemy(new Vector3(30, 0, 10));
		Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Enemy(Clone)" && g.transform.position.z == 210);
	}

	[Fact]
	public void Back_to_levels_loads_the_levels_and_game_over_shows_the_rocket_ticker()
	{
		Back_To_Levels back = With<Back_To_Levels>();
		Host.Step();
		Tap(back.gameObject);
		Host.Step();
		Assert.Equal("Level_Sellection", Host.ActiveScene);

		Game_Over over = Make<Game_Over>(g => g.Rocket_Die_Ticker = Obj("Ticker", false));
		over.Die_With_Rocket();
		Assert.True(over.Rocket_Die_Ticker.activeSelf);
	}
}
