using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrafficTests : RaceTest
{
	[Theory]
	[InlineData(4, "Only Beat With Distance.")]
	[InlineData(7, "Beat with distance or Kill Your Rival.")]
	public void Pre_race_shows_distance_prize_and_condition_and_continue_starts_the_hud(int level, string condition)
	{
		Level_Sellection.Sellected_Level = level;
		GameController.Instance.setwiningCash(400);
		GameObject hud = Obj("InGameGUI", false);
		hud.AddComponent<InGameGUI>();
		Tab_TO_Continue pre = Make<Tab_TO_Continue>(t =>
		{
			t.Distance = Make<Find_Distance>(d => d.Distance_To_Beat_Enim = 150).gameObject;
			t.In_Game_GUI = hud;
			t.Tab_To_Cont = Obj("Tap"); t.Tab_Btn = Obj("Btn"); t.Tab_Panel = Obj("Tab_Panel");
			t.Conditions_Panel = Obj("Conditions", false); t.GUI_Buttons = Obj("Buttons", false); t.Game_Play_Panel = Obj("Play", false);
			t.Show_Dist = With<Text>(); t.Show_Price = With<Text>(); t.Show_Conditions = With<Text>();
			t.Player_Anim = With<Animation>();
		});
		Host.Step();
		Assert.Equal("150.m", pre.Show_Dist.text);
		Assert.Equal("$400", pre.Show_Price.text);
		Assert.Equal(condition, pre.Show_Conditions.text);

		Tap(pre.Tab_To_Cont);
		Assert.False(pre.Tab_Panel.activeSelf);
		Assert.True(pre.Conditions_Panel.activeSelf);
		// A zero scale shows that this call restores it to 1.
		Time.timeScale = 0;
		pre.conditionalPanelClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.True(hud.activeSelf && hud.GetComponent<InGameGUI>().Now_Show);
		Assert.True(pre.GUI_Buttons.activeSelf && pre.Game_Play_Panel.activeSelf);
		Assert.True(pre.Player_Anim.IsPlaying("drive_loop"));
	}

	[Theory]
	[InlineData(3, 34, 120, 0)]
	[InlineData(7, 40, 160, 1)]
	[InlineData(8, 41, 170, 2)]
	[InlineData(20, 43, 290, 3)]
	public void Level_sets_rival_speeds_distance_and_extra_rivals(int level, float speed, float beat, int extra)
	{
		Level_Sellection.Sellected_Level = level;
		Enemy_Bike_AI[] bikes = Enumerable.Range(0, 4).Select(i => Obj("Bike" + i, i == 0).AddComponent<Enemy_Bike_AI>()).ToArray();
		Find_Distance distance = With<Find_Distance>();
		Make<Levels_Handling>(l =>
		{
			l.Enim_Bike = bikes[0].gameObject; l.Enim_Bike2 = bikes[1].gameObject; l.Enim_Bike3 = bikes[2].gameObject; l.Enim_Bike4 = bikes[3].gameObject;
			l.Distance_Handling = distance.gameObject;
			l.Max_Speed_Level3 = 34; l.Max_Speed_Level7 = 40; l.Max_Speed_Level8 = 41; l.Max_Speed_Level10 = 43;
			l.Max_Dis_To_Beat_lvl3 = 120; l.Max_Dis_To_Beat_lvl7 = 160; l.Max_Dis_To_Beat_lvl8 = 170; l.Max_Dis_To_Beat_lvl120 = 290;
		});
		Make<Enemy_Handling>(e => { e.Bike_2 = bikes[1].gameObject; e.Bike_3 = bikes[2].gameObject; e.Bike_4 = bikes[3].gameObject; });
		Host.Step();
		// Each later bike is one unit slower than the one before.
		Assert.Equal(new[] { speed, speed - 1, speed - 2, speed - 3 }, bikes.Select(b => b.Enim_Max_Racing_Speed));
		Assert.Equal(beat, distance.Distance_To_Beat_Enim);
		Assert.Equal(extra, bikes.Skip(1).Count(b => b.gameObject.activeSelf));
	}

	/// <summary>
	/// Average forward speed over the window: 30 units gained in 1 s gives 30.
	/// </summary>
	float Ride(float seconds)
	{
		float z = rival.transform.position.z;
		Host.Run(seconds);
		return (rival.transform.position.z - z) / seconds;
	}

	/// <summary>
	/// Sensors are children of the rival, so their triggers belong to that rival.
	/// </summary>
	GameObject Sensor<T>() where T : Component
	{
		GameObject go = Obj(typeof(T).Name);
		go.transform.parent = rival.transform;
		go.AddComponent<T>();
		return go;
	}

	[Fact]
	public void Rival_rides_changes_lane_to_a_free_side_slows_down_and_moves_fast()
	{
		Build();
		GameObject left = Sensor<Detect_Left_Car>(), ahead = Sensor<Detect_Car>(), back = Sensor<Back_Check>(), front = Sensor<Front_Speed_Check>();
		Collider car = Obj("Car", true, "AI_car").AddComponent<BoxCollider>();
		rival.Enim_Max_Racing_Speed = 30;
		Host.Run(4);
		Assert.InRange(Ride(1), 28, 30.5f);

		// Lanes sit at x 24.5, 28.25, 32 and 35.75, 3.75 apart. With the left side taken and a car
		// ahead, the rival moves right to 32. Once the left clears, it moves back to 28.25.
		left.SendMessage("OnTriggerEnter", car);
		ahead.SendMessage("OnTriggerEnter", car);
		Host.Run(2);
		Assert.Equal(32f, rival.transform.position.x, 3);
		left.SendMessage("OnTriggerExit", car);
		ahead.SendMessage("OnTriggerEnter", car);
		Host.Run(2);
		Assert.Equal(28.25f, rival.transform.position.x, 3);

		// A player behind the rival slows it to 15–26 per second. The front check lets it regain
		// 28–30.5 within three seconds.
		back.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Assert.InRange(Ride(1), 15, 26);
		front.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Host.Run(3);
		Assert.InRange(Ride(1), 28, 30.5f);
	}

	[Theory]
	[InlineData(24.5f, false, false, 28.25f)]
	[InlineData(35.75f, false, false, 32f)]
	[InlineData(28.25f, true, true, 28.25f)]
	public void Rival_stays_on_the_road_and_off_a_blocked_side(float x, bool leftBlocked, bool rightBlocked, float expected)
	{
		rival = Make<Enemy_Bike_AI>(r => { r._Car_Is_At_Left = leftBlocked; r._Car_Is_At_Right = rightBlocked; });
		rival.transform.position = new Vector3(x, 0, 0);
		Host.Step();
		rival.SendMessage("Lane_Move");
		Host.Run(2);
		Assert.Equal(expected, rival.transform.position.x, 3);
	}

	enemy_spawner_controller Spawner(car_AI[] cars)
	{
		Make<path_manager>(name: "Paths", tag: "path_manage");
		return Make<enemy_spawner_controller>(s => s.enemies = cars.Select(c => c.gameObject).ToArray(), tag: "car_AI_controller");
	}

	[Fact]
	public void Traffic_spawns_ahead_in_lanes_follows_a_slower_car_and_parks_when_left_behind()
	{
		Build();
		car_AI[] cars = Enumerable.Range(0, 4).Select(i => Car(new Vector3(0, 0, -500 - 20 * i))).ToArray();
		enemy_spawner_controller spawner = Spawner(cars);
		Host.Step();
		spawner.SendMessage("make_cars");
		Host.Step();
		car_AI spawned = cars.Single(c => c.is_active);
		Vector3 p = spawned.transform.position;
		Assert.Contains(p.x, new[] { 24.5f, 28.25f, 32f, 35.75f });
		// New traffic appears in one of the four lanes, 119 to 141 ahead of the player.
		Assert.InRange(p.z - player.transform.position.z, 119, 141);

		car_AI slow = cars.First(c => !c.is_active), follower = cars.Last(c => !c.is_active);
		slow.transform.position = new Vector3(24.5f, 0, 100);
		follower.transform.position = new Vector3(24.5f, 0, 88);
		// Locking the lane makes the follower trail the slow car instead of passing it; it then
		// gains only 2 to 4.5 per second.
		follower.cant_change_lane = true;
		slow.make_enable(0);
		follower.make_enable(0);
		Host.Run(2);
		float z = follower.transform.position.z;
		Host.Run(1);
		Assert.InRange(follower.transform.position.z - z, 2, 4.5f);

		player.transform.position = new Vector3(30, 0, 200);
		Host.Step();
		Assert.False(follower.is_active);
		// -560 is the parking spot of the last car, -500 - 20 * 3, so a car left behind returns
		// there.
		Assert.Equal(new Vector3(0, 0, -560), follower.transform.position);
	}

	[Fact]
	public void Spawner_adds_cars_as_the_road_goes_on()
	{
		Build();
		car_AI[] cars = Enumerable.Range(0, 12).Select(i => Car(new Vector3(0, 0, -500 - 20 * i))).ToArray();
		enemy_spawner_controller spawner = Spawner(cars);
		path_manager paths = GameObject.FindGameObjectWithTag("path_manage").GetComponent<path_manager>();
		paths.for_bridge = 29;
		spawner.SendMessage("make_cars");
		Host.Step();
		spawner.SendMessage("make_cars");
		Host.Step();
		int active = cars.Count(c => c.is_active);
		Assert.InRange(active, 2, 3);
		// Distinct x values mean no two active cars share a lane.
		Assert.Equal(cars.Where(c => c.is_active).Select(c => c.transform.position.x).Distinct().Count(), active);
	}

	[Fact]
	public void Two_way_mode_starts_the_reverse_spawner_which_spawns_within_a_second()
	{
		main_menu.game_mode = 2;
		Build();
		car_AI[] cars = Enumerable.Range(0, 4).Select(i => Car(new Vector3(0, 0, -500 - 20 * i))).ToArray();
		GameObject go = Obj("Reverse", false);
		enemy_spawner_reverse reverse = go.AddComponent<enemy_spawner_reverse>();
		reverse.enemies = cars.Select(c => c.gameObject).ToArray();
		reverse.enabled = false;
		go.AddComponent<traffic_flow_starter>().com1 = reverse;
		// Activating the object is what enables the reverse spawner.
		go.SetActive(true);
		Assert.True(reverse.enabled);
		Host.Step();
		reverse.SendMessage("make_cars");
		Host.Run(0.9f);
		// Nothing appears before 0.9 s, and by 1.1 s a car is at least 79 ahead.
		Assert.DoesNotContain(cars, c => c.is_active);
		Host.Run(0.2f);
		Assert.Contains(cars, c => c.is_active && c.transform.position.z - player.transform.position.z >= 79);
	}

	[Fact]
	public void Near_misses_score_a_rising_combo_that_ends_when_slow()
	{
		Build();
		GameObject text = Host.Prefab("Text");
		text.AddComponent<TextMesh>();
		close_call_trigger trigger = Make<close_call_trigger>(t => { t.text_prefab = text; t.instantiate_pt = player.transform; t.max_score_threhold = 300; });
		trigger.transform.parent = player.transform;
		Collider car = Obj("Car", true, "AI_car").AddComponent<BoxCollider>();
		Host.Step();
		bike.player_speed = 50;
		// Each near miss at speed 50 adds 100 more than the last, capped at max_score_threhold:
		// 100, +200, +300, then +300 again.
		int[] totals = Enumerable.Range(0, 4).Select(i => { trigger.SendMessage("OnTriggerEnter", car); return bike.total_score; }).ToArray();
		Assert.Equal(new[] { 100, 300, 600, 900 }, totals);
		Assert.Equal(3, bike.close_calls);
		Assert.True(Played("close_call_sound"));
		Assert.Equal("+300", trigger.transform.GetChild(trigger.transform.childCount - 1).GetComponent<TextMesh>().text);

		// Dropping to speed 20 ends the combo. A miss while slow scores nothing, and the next fast
		// miss starts again at 100.
		bike.player_speed = 20;
		Host.Step();
		Assert.Equal(0, bike.show_close_calls);
		trigger.SendMessage("OnTriggerEnter", car);
		Assert.Equal(900, bike.total_score);
		bike.player_speed = 50;
		trigger.SendMessage("OnTriggerEnter", car);
		Assert.Equal(1000, bike.total_score);
	}

	[Fact]
	public void Road_segments_move_ahead_night_comes_after_ten_and_the_bridge_shows_on_ten_to_twelve()
	{
		Build();
		day_night_controller sky = cam.AddComponent<day_night_controller>();
		sky.rain_obj = Obj("Rain", false);
		sky.main_light = With<Light>();
		GameObject[] segments = Enumerable.Range(0, 3).Select(i => Obj("Segment" + i)).ToArray();
		path_manager paths = Make<path_manager>(p =>
		{
			p.paths = segments;
			p.next_path = Enumerable.Range(1, 3).Select(i => { GameObject end = Obj("End" + i); end.transform.position = new Vector3(30, 0, 100 * i); return end.transform; }).ToArray();
			p.bridge = Obj("Bridge", false);
		}, tag: "path_manage");
		path_triggered trigger = Make<path_triggered>(t => t.my_trigger_no = 1);
		Host.Step();
		trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		// The second entry of the same trigger must not move another segment, so block_used stays
		// 1.
		trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Host.Step();
		// Segment 1 lands at z 95, 5 short of the first end point at z 100.
		Assert.Equal(new Vector3(30, 0, 95), segments[1].transform.position);
		Assert.Equal(1, paths.block_used);

		bool bridge = false;
		for (int n = 2; n <= 10; n++)
		{
			paths.SendMessage("make_next_path", n);
			Host.Step();
			// The bridge stays hidden before segment 9 and is shown once segment 10 is placed.
			if (n < 9) Assert.False(paths.bridge.activeSelf);
		}
		Assert.True(paths.bridge.activeSelf);
		Assert.Equal(-12, paths.block_used);
		Host.Run(1);
		Assert.True(sky.rain_obj.activeSelf);
		// Past segment 12 the bridge is hidden again, and after three more seconds the rain stops
		// and the light returns to 0.6.
		for (int n = 11; n <= 22; n++) { paths.SendMessage("make_next_path", n); Host.Step(); bridge |= n == 12 && paths.bridge.activeSelf; }
		Assert.False(bridge);
		Host.Run(3);
		Assert.False(sky.rain_obj.activeSelf);
		Assert.Equal(0.6f, sky.main_light.intensity, 3);
	}

	[Theory]
	[InlineData(2, new[] { 4, 5, 6 }, false)]
	[InlineData(4, new[] { 10, 11, 12 }, true)]
	public void Stage_switches_its_scenery_and_texture(int stage, int[] shown, bool nightLights)
	{
		location_selection.track_selected = stage;
		// Each stage shows three places starting at 3 * stage - 2, so stage 2 shows 4 to 6 and
		// stage 4 shows 10 to 12.
		GameObject[] places = Enumerable.Range(0, 13).Select(i => Obj("Place" + i, false)).ToArray();
		location_manager manager = Make<location_manager>(m => { m.locations = places; m.night_lights = Obj("Lights", false); });
		// Textures of different widths keep the four from comparing equal.
		change_texture ground = Make<change_texture>(c => { c.env_textures = Enumerable.Range(0, 4).Select(i => new Texture2D(i + 1, 1)).ToArray(); c.gameObject.AddComponent<MeshRenderer>(); });
		Host.Step();
		Assert.Equal(shown, Enumerable.Range(0, 13).Where(i => places[i].activeSelf));
		Assert.Equal(nightLights, manager.night_lights.activeSelf);
		// Stages up to 3 pick the texture at their own index. Stage 4 leaves the material without
		// a texture.
		Texture expected = stage <= 3 ? ground.env_textures[stage] : null;
		Assert.Equal(expected, ground.GetComponent<Renderer>().material.mainTexture);
	}

	[Theory]
	[InlineData(1, 0.6f)]
	[InlineData(4, 0f)]
	public void Light_fades_by_day_and_night_for_near_stages_and_stays_dark_for_far_ones(int stage, float day)
	{
		location_selection.track_selected = stage;
		Obj("Player", true, "Player");
		day_night_controller sky = Make<day_night_controller>(d => { d.rain_obj = Obj("Rain", false); d.main_light = With<Light>(); });
		Host.Run(3);
		Assert.Equal(day, sky.main_light.intensity, 3);
		sky.night();
		Host.Run(5);
		Assert.True(sky.rain_obj.activeSelf);
		// At night stages 1 and 2 keep a light of 0.2, and later stages go fully dark.
		Assert.Equal(stage <= 2 ? 0.2f : 0f, sky.main_light.intensity, 3);
	}

	[Fact]
	public void Camera_follows_within_its_limits_and_after_the_end_slides_80_ahead()
	{
		Build();
		Transform view = cam.transform;
		Host.Run(4);
		Assert.Equal(6, cam.GetComponent<CamSmoothFollow>().distance, 1);
		Assert.Equal(player.transform.position.z - 6, view.position.z, 0);
		player.transform.position = new Vector3(23.14f, 0, player.transform.position.z);
		Host.Run(3);
		// The camera keeps its x at 26.03 when the player is at x 23.14.
		Assert.Equal(26.03f, view.position.x, 3);

		bike.enabled = false;
		float z = view.position.z;
		// After the end the camera slides 40 ahead within a second and reaches 80 ahead by four
		// seconds.
		cam.SendMessage("game_ended", 40f);
		Host.Run(1);
		Assert.Equal(z + 40, view.position.z, 1);
		Host.Run(3);
		Assert.Equal(z + 80, view.position.z, 3);
	}

	[Fact]
	public void Chase_camera_keeps_behind_and_above_its_target_and_looks_at_it()
	{
		Transform target = Obj("Target").transform;
		target.position = new Vector3(0, 0, 50);
		cam_follow follow = Make<cam_follow>(c => c.target = target);
		Host.Run(5);
		// A target at (0, 0, 50) puts the camera 10 behind and 5 above, looking at a point 2.5
		// above the target.
		Assert.True((new Vector3(0, 5, 40) - follow.transform.position).magnitude < 0.01f);
		Assert.True((follow.transform.forward - (new Vector3(0, 2.5f, 50) - follow.transform.position).normalized).magnitude < 0.01f);
	}
}
