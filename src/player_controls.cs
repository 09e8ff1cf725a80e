/*
 * Drives the player's bike each frame. Tilt, touch buttons and arrow keys become one steering
 * value, speed eases toward a top speed set per bike, and the bike model moves and leans between
 * two road edges. It also asks the car spawner for cars at set distance steps. Alongside this it
 * tallies distance, high-speed and opposite-lane distance for the GUI, fires rockets, fills and
 * spends a boost meter, and handles crashes and health loss. Awake picks top speed and tilt before
 * Start resets the counters. The race and brake handlers set flags that Update reads, and a
 * collision sets flag_collided, which switches Update into a blinking slow-down branch until
 * reset_player clears it.
 */
using UnityEngine;
using System;
using System.Collections;

public class player_controls : MonoBehaviour {

	public Animation Anim;  // Animation.
	private float normalizedSpeed = 0.20f; 
	
	public GameObject[] childs;
	
	public GameObject child;  //the model of bike.
	
	private MeshRenderer child_mesh;
	
	[HideInInspector]
	public float player_speed;
	
	private bool flag_collided;
	
	private float target_pos_x;
	
	private bool shake_effect;						//set when user goes offroad.
	
	private GameObject AI_car_spawner;				// object which is used to spawn cars.
	
	private float last_z_pos;
	
	private float current_z_dis;
	
	private float timer;				// time taken for blinking.
	
	/// <summary>
	/// Start sets this to twice WaitTime, so the blink cycle is 0.2 s hidden then 0.2 s shown, 0.4
	/// s in all.
	/// </summary>
	private float ResetPoint;

	private float WaitTime = 0.20f;		// wait time for blinking.
	
	private float car_speed;
	
	public GUIText dummy;				
	
	private Vector3 euler = Vector3.zero;
	
	private Transform child_trans;
	
	/// <summary>
	/// Base lerp fraction per frame: accelerating uses a third of it, braking three times it,
	/// coasting a fiftieth.
	/// </summary>
	private float speed_factor = 0.008f;
	
	/// <summary>
	/// Recomputed every Update as the sideways gain applied to the smoothed steering.
	/// </summary>
	private float speed_tilt = 5f;
	
	private float btn_threshold;
	
	private float last_x;				// used to calculate the bike tilt.
	
	private float max_player_speed;		// max speed limit of bike.
	
	private float tilt_factor;
	
	/// <summary>
	/// Z distance between spawner calls; Update lowers it by 10 at the 20th, 30th and 40th call,
	/// from 70 down to 40.
	/// </summary>
	private float generate_dis = 70f;

	private float bike_rot_damp_value = 3f;

	private int generation_no;
	
	private InGameGUI gui_script;
	
	private bool is_left;
	
	private bool is_right;								// variables are used for calculating the buttons presses on bottom screen for left and right.
	
	private bool bike_hit_animation;					// plays when damaged with the enemy.
	
	private bool playing_dying_animation;				// plays when dies.
	
	private float bike_collided_speed;					// speed at which we hit the boss.
	
	private GameObject collided_car;
	
	/// <summary>
	/// This threshold of 35 gates boost filling and the high-speed tally, and it decides whether a
	/// car collision is a bump or a crash.
	/// </summary>
	private float combo_speed = 35f;					// at which speed we can do things.
	
	private int controlMode = 1;						//1-xy-axis nd 2-x-axis (left n right - buttons)
	
	private bool acc_pressed;
	
	private bool break_pressed;
	
	public GameObject animator;
	
	public GUITexture acc_gui;
	
	public GUITexture break_gui;
	
	public GUITexture fire_btn;
	
	public GameObject rocket_prefab;
	
	public Transform rocket_pos;
	
	public GUITexture left_btn;
	
	public GUITexture right_btn;
	
	/// <summary>
	/// The four turn fields below ramp button steering: each threshold grows 0.008 per frame while
	/// held and drops to 0 on release.
	/// </summary>
	private float left_turn_value;
	
	private float right_turn_value;
	
	private float left_threshold;
	
	private float right_threshold;
	
	private float left_rotate_value;
	
	private float left_rotate_threshold;
	
	private float right_rotate_value;
	
	private float right_rotate_threshold;
	
	public GameObject explosion_prefab;
	
	public GameObject side_way_prefab;
	
	[HideInInspector]
	public float total_distance;
	
	[HideInInspector]
	public int close_calls;
	
	[HideInInspector]
	public float keep_above_hs;
	
	[HideInInspector]
	public float opposit_lane_dis;
	
	[HideInInspector]
	public int total_score;
	
	private float temp_score;
	
	[HideInInspector]	
	public int missiles_avail;
	
	[HideInInspector]	
	public float missile_time; 
	 
	[HideInInspector]	
	public bool flag_missile_fired;
	
	bool flag_missile_wait;
	
	[HideInInspector]	
	public int show_close_calls;
	
	[HideInInspector]	
	public float show_hs;
	
	[HideInInspector]	
	public float show_op_lane_dis;
	
	private float start_z;
	
	private float default_tilt;

	/// <summary>
	/// Marks that last_hs_pt holds a start point, so the first frame above combo speed only records
	/// a position.
	/// </summary>
	private bool flag_hs;
	
	private float temp_hs_distance;
	
	private float last_hs_pt;

	/// <summary>
	/// Set in Start only for game mode 2; it enables the opposite-lane tally.
	/// </summary>
	private bool opposing_lane;
	
	private bool flag_op_lane;
	
	private float temp_op_lane;
	
	private float last_op_lane;
	
	[HideInInspector]
	public bool brake_skidmarks;
	
	[HideInInspector]
	public bool left_skidmarks;
	
	[HideInInspector]
	public bool right_skidmarks;
	
	private int car_using;
	
	/// <summary>
	/// Nose pitch of the model: eased toward -3 when accelerating, 3 when braking and 0 when
	/// coasting.
	/// </summary>
	private float temp_y;
	
	private float wantedRot_z;
	
	private float wantedRot_y;
	
	private float wanted_stable_threshold;
    private float wanted_stable_rotate_y;
    private float wanted_stable_rotate_z;
	
	public Health_Bar health_bar;

	public UnityEngine.UI.Image Slider;
	
	public GameObject _GO;
	
	private float Current_Time;
	public AudioClip Hit_Sound;
	public AudioClip Nitro_Sound;
	public GameObject Flare_Effect;
	public GameObject Slow_Enim;
	public UnityEngine.UI.Image Boost_Value;
	public float Temp_Time;
	public float Next_Boost_Time;
	public GameObject bat;
 	public GameObject Player_Die_Ticker;
	public BoxCollider player_Collider;
  	public UILabel Nitro_Label;
	public GameObject Main_Cam;
	
	private int missiles_avail_basic;

	void Awake () {
		rocket.rocket_exist = false;
		// Die sets timeScale to 0 at game over, so it is restored here for a new run.
		Time.timeScale = 1f;
		
		_GO = GameObject.Find ("InGameGUI");
		player_Collider = GetComponent<BoxCollider>();
		
		controlMode = Constants.GetControlMode();
		
		// Higher bike indices get a higher top speed and a larger tilt factor, which scales
		// sideways drift in Update.
		if(Singleton<GameController>.Instance.bikeSelected==0 || Singleton<GameController>.Instance.bikeSelected==1){
			max_player_speed = 74f;
			tilt_factor = 0.12f;
		}
		else if(Singleton<GameController>.Instance.bikeSelected == 2){
			max_player_speed = 74f;
			tilt_factor = 0.12f;
		} else if(Singleton<GameController>.Instance.bikeSelected == 3){
			max_player_speed = 77f;
			tilt_factor = 0.14f;
		} else if(Singleton<GameController>.Instance.bikeSelected == 4){
			max_player_speed = 81f;
			tilt_factor = 0.15f;
		} else if(Singleton<GameController>.Instance.bikeSelected == 5){
			max_player_speed = 84f;
			tilt_factor = 0.158f;
		} else if(Singleton<GameController>.Instance.bikeSelected == 6){
			max_player_speed = 87f;
			tilt_factor = 0.161f;
		}
		
	}
	bool win;
	/// <summary>
	/// The win sound plays only on the first call, because win is checked before it is set;
	/// afterwards Update lowers speed by 0.15 each frame.
	/// </summary>
	public void PlayWinAnimation(){
		if(!win && Singleton<GameController>.Instance.soundController)
		{
			Singleton<GameController>.Instance.soundController.PlayGameClear();
		}
		max_player_speed = 32;
		bat.SetActive(false);
		player_speed = 32f;
		Anim.Play("wheelie");
		win = true;
	}
	public void Change_Win(){
		max_player_speed = 32;
		bat.SetActive(false);
		player_speed = 32f;
		win = true;
	}

	void Start () {
		
		Current_Time = Time.time;
		Temp_Time = Time.time;
		Change_FOV = false;
		FOV_Temp_Time = Time.time;
		Nitro_Temp_Time = Time.time;

    	AI_car_spawner = GameObject.FindGameObjectWithTag ("car_AI_controller");

		last_z_pos = transform.position.z;
	    // The driving branch of Update raises speed to at least 15 on its first frame.
	    player_speed = 3f;

		child_mesh = child.GetComponent<MeshRenderer>();

		child_trans = child.transform;
		ResetPoint = WaitTime * 2;
		
		opposit_lane_dis = 0f;

		close_calls = 0;
		total_distance = 0f;

		keep_above_hs = 0f;

		start_z = transform.position.z;

		if(Singleton<GameController>.Instance.GetGameMode() == 2)
			opposing_lane = true;
		else
			opposing_lane = false;
		
		

		// SelectedLevel%2 gives 0 or 1 and the integer Random.Range(1, 3) gives 1 or 2, so 1 to 3
		// bonus missiles are added; without a storeManager only the bonus counts.
		int bonus_missiles = Singleton<GameController>.Instance.SelectedLevel%2;
		bonus_missiles += UnityEngine.Random.Range(1, 3);

		if(Singleton<GameController>.Instance.storeManager)
		{
			missiles_avail = Singleton<GameController>.Instance.storeManager.GetMissileCount();
		}
		
		missiles_avail += bonus_missiles;
		
		animator.GetComponent<Animation>()["drive_loop"].speed = 0.45f;
		animator.GetComponent<Animation>().Play("drive_loop");
		
		gui_script = GameObject.FindGameObjectWithTag("game_gui").GetComponent<InGameGUI>();

	}
	
	/// <summary>
	/// The store is asked to consume missiles only once missiles_avail_basic has dropped to zero or
	/// below.
	/// </summary>
	void consumeBikerMissile()
	{
		missiles_avail--;
		missiles_avail_basic --;
		
		if(missiles_avail_basic <=0)
		{
			Singleton<GameController>.Instance.storeManager.consumeMissiles();
		}
	}
	private bool isRacePressed;
	private bool isBreakPressed;
	public void racePressed(){
		
	   // Every input handler returns early unless the controller allows calls.
	   if(!Singleton<GameController>.Instance.canCall)
			return;		
		isRacePressed = true;
		// Cancels an idle sound scheduled by a release, so the engine does not drop to idle while
		// accelerating.
		CancelInvoke("idleEngine");
	
	  if(Singleton<GameController>.Instance.soundController!=null)
	  {
	  	Singleton<GameController>.Instance.soundController.bikeAceleration();
	  }	
  	}
  	public void raceRelease(){
		
	  	if(!Singleton<GameController>.Instance.canCall)
			return;
		
		isRacePressed = false;
		
	  if(Singleton<GameController>.Instance.soundController!=null)
	  {
	  	Singleton<GameController>.Instance.soundController.bikeAcelerationReduce();
		// Switches to the idle engine sound 2.3 s after the throttle is let go, unless racePressed
		// cancels it first.
		Invoke("idleEngine",2.3f);
	  }	
  	}
	void idleEngine(){
	  	if(!Singleton<GameController>.Instance.canCall)
			return;
	
	  if(Singleton<GameController>.Instance.soundController!=null)
	  {
	  	Singleton<GameController>.Instance.soundController.bikeEngine();
	  }	
	}
	  public void brakePressed(){
		
	  	if(!Singleton<GameController>.Instance.canCall)
			return;
		isBreakPressed = true;
		Anim.Play("hard_break");
		
	  if(Singleton<GameController>.Instance.soundController!=null)
	  {
	  	Singleton<GameController>.Instance.soundController.bikeinstantBrake();
	  	Invoke("idleEngine",2.3f);
	  }
  	}
  	public void brakeRelease(){
		
	  	if(!Singleton<GameController>.Instance.canCall)
			return;
		Anim.Play("drive_loop");
		isBreakPressed = false;
		if(Singleton<GameController>.Instance.soundController!=null)
		{
	  	  Singleton<GameController>.Instance.soundController.bikeEngine();
		}	  
  	}
  	private bool Change_FOV;
  	private float FOV_Temp_Time;
  	public GameObject Nitro_Click;
  	private float Nitro_Temp_Time;
  	private float FOV_Next_Time = 0.15f;
   	private float Nitro_Next_Time = 4f;
	/// <summary>
	/// Runs in a fixed order. Win decay and boost come first, then the hit-animation and pause
	/// exits, then the tallies and input, then movement, road edges and car spawning.
	/// </summary>
	void Update(){
		
		if(win)
			player_speed -= 0.15f;
		
		// While the boost button is held, Add_Force runs every frame and adds 18 before clamping,
		// so speed sits one below top speed, e.g. 73 for a top speed of 74.
		if(Nitro_Click.GetComponent<Boost_Click>().Boost_Is_Press)
		{
			Add_Force();
		}
		else
		{
			Restore();
		}
		
		if(player_speed > combo_speed)
		{
			Fill_Boost();
		}
		
	 	// While bike_hit_animation is set, the rest of Update is skipped. During the dying
	 	// animation speed eases toward bike_collided_speed, and once "die" stops the GUI ends the
	 	// game and the hit car is told to disable.
	 	if(bike_hit_animation)
		{
			if(playing_dying_animation)
			{
				player_speed = Mathf.Lerp(player_speed, bike_collided_speed, 0.05f);
				transform.Translate(Vector3.forward * player_speed * Time.deltaTime);
				
				if(!animator.GetComponent<Animation>().IsPlaying("die"))
				{
					playing_dying_animation = false;
					
					gui_script.call_game_end();
					
					collided_car.SendMessage("make_disable");
					
					player_speed = 0;
					
				}
			}
				
			return;
		}
		
		// Pausing freezes the tallies, input and movement below.
		if(InGameGUI.is_paused)
		{
			return;
		}
		
		// After a shot, a new rocket is blocked until missile_time reaches 10. It is held at 0
		// while a rocket exists and gains twice deltaTime per frame at normal time scale, so the
		// wait is about 5 s after the rocket ends.
		missile_time += Time.deltaTime;
		
		if(flag_missile_fired)
		{
			if((Time.timeScale == 1f) && (!rocket.rocket_exist)){
				missile_time += Time.deltaTime;
			}
			
			if(missile_time >= 10f)
			{
				missile_time = 0;
				flag_missile_fired = false;
			}
			
			if(rocket.rocket_exist)
				missile_time = 0;
		}

		Vector3 POS = transform.position;
		
		// Z travelled since Start divided by 100, e.g. 2500 units gives 25.
		total_distance = POS.z - start_z;

		total_distance /= 100f;

		
		// Each frame at or above combo speed adds the Z covered divided by 300 to the run total
		// and to the current streak. For example, 600 units gives 2. Dropping below resets the
		// streak and its start point.
		if(player_speed >= combo_speed)
		{
			if(!flag_hs)
			{
				flag_hs = true;
				last_hs_pt = POS.z;
			}
			else
			{
				temp_hs_distance = POS.z - last_hs_pt;
				temp_hs_distance /= 300f;
				
				keep_above_hs += temp_hs_distance;
				last_hs_pt = POS.z;
				
				show_hs += temp_hs_distance;
			}
				
		}
		else
		{
			flag_hs = false;
			show_hs = 0f;
		}



		// In mode 2, being left of x = 29 counts as the opposite lane; per-frame Z divided by 100
		// adds to the run total and the streak.
		if(opposing_lane)
		{
			if(POS.x < 29.0f)
			{
				if(!flag_op_lane)
				{
					flag_op_lane = true;
					last_op_lane = POS.z;
				}
				else
				{
					temp_op_lane = POS.z - last_op_lane;
					temp_op_lane /= 100f;
				
					opposit_lane_dis += temp_op_lane;
					last_op_lane = POS.z;

					show_op_lane_dis += temp_op_lane;
				}
			}
			else
			{
				flag_op_lane = false;
				show_op_lane_dis = 0f;
			}
		}

		// Only the x component of the accelerometer is used for steering.
		Vector3 dir = Input.acceleration;

		if(controlMode==2)
		{
			dir.x=0f;
			is_left=false;
			is_right=false;
		}

		// These flags are cleared each frame and then set again from held buttons and keys.
		acc_pressed = false;
		break_pressed = false;
		brake_skidmarks = false;
		
		if(isRacePressed){
			
			acc_pressed = true;
			// temp_score never resets and the sum is truncated, so nothing is added until it
			// reaches 500. After that each accelerating frame adds floor(temp_score/500).
			temp_score += 1;

			total_score = (int)(total_score+temp_score/500);
		}

		if(isBreakPressed){
		
			break_pressed = true;
			brake_skidmarks = true;
			
		}
		if(Input.touchCount > 0)
		{
			foreach(Touch touch in Input.touches){
				
				if(break_gui.HitTest(touch.position))
				{
					
				}
				
			
				// Checking for the Began phase means a held touch fires only once.
				if(fire_btn.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					if(missiles_avail > 0 && !flag_missile_fired)
					{
						flag_missile_fired = true;
						
						Instantiate(rocket_prefab, rocket_pos.position, Quaternion.identity);
						
						consumeBikerMissile();
						Camera.main.SendMessage("play_missile_fire_sound");
					}
					else
					{
						Camera.main.SendMessage("play_missile_no_avail");
					}
				}
				
				if(controlMode==2)
				{
					if(left_btn.HitTest(touch.position))
					{
						is_left = true;
						
						// The lerp fraction starts at 0, so the first frame leaves the value
						// unchanged; after 125 held frames the fraction reaches 1 and steering
						// sits at -0.3.
						left_turn_value = Mathf.Lerp(left_turn_value, -0.3f, left_threshold);
						dir.x = left_turn_value;
						
						left_threshold += 0.008f;
					}
					else if(right_btn.HitTest(touch.position))
					{
						is_right = true;
						
						right_turn_value = Mathf.Lerp(right_turn_value, 0.3f, right_threshold);
						dir.x = right_turn_value;
						
						right_threshold += 0.008f;
					}
				}
			}
		}
		
		
		// Releasing a button restarts its ramp from zero.
		if(!is_left) left_threshold = 0;
		if(!is_right) right_threshold = 0;
		
		
		
		// Normal driving only runs below top speed and without a collision; the else branch blinks
		// and slows the bike and skips movement.
		if((player_speed < max_player_speed) && (!flag_collided)){
			if (Input.GetKey (KeyCode.UpArrow)) {
				acc_pressed = true;
			}
			if (Input.GetKey (KeyCode.DownArrow)) {
				break_pressed = true;
			}
			
			if (Input.GetKey(KeyCode.LeftArrow)) {
			
				// The arrow keys ramp toward ±0.5, reaching full steering after 100 frames at 0.01
				// per frame.
				dir.x = Mathf.Lerp (dir.x, -0.5f, btn_threshold);
				btn_threshold += 0.01f;			
				
			}
			else if (Input.GetKey(KeyCode.RightArrow)) {
			
				dir.x = Mathf.Lerp (dir.x, 0.5f, btn_threshold);
				btn_threshold += 0.01f;

			}
			else {
				// With no arrow key held, the ramps reset and the body's yaw returns to zero.
				btn_threshold = 0f;
				
				left_rotate_threshold = 0f;
				right_rotate_threshold = 0f;
				
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
				
				
			}

			if (Input.GetKeyUp (KeyCode.LeftArrow)) {
				btn_threshold = 0f;
			}
			if (Input.GetKeyUp (KeyCode.RightArrow)) {
				btn_threshold = 0f;
			}
			
			if(Input.GetKeyUp("space"))
			{
				if(missiles_avail > 0 && !flag_missile_fired)
				{
					flag_missile_fired = true;
					
					Instantiate(rocket_prefab, rocket_pos.position, Quaternion.identity);
					
					missiles_avail--;
					Camera.main.SendMessage("play_missile_fire_sound");
				}
				else
				{
					Camera.main.SendMessage("play_missile_no_avail");
				}
			}
			
			// Cleared so that skid marks come only from a hard brake above 22 below.
			brake_skidmarks = false;
			
			if(acc_pressed){
			
				// With a fraction of about 0.00267, speed 15 toward 74 gains about 0.16 in one
				// frame.
				player_speed = Mathf.Lerp(player_speed, max_player_speed, (speed_factor/3.0f));
				
				temp_y = Mathf.Lerp(temp_y , -3f, 0.03f);
				
				child_trans.eulerAngles = new Vector3(temp_y, child_trans.eulerAngles.y, child_trans.eulerAngles.z);		
			}

			if(break_pressed){
			
				if(player_speed > 22f)
				brake_skidmarks = true;
			
				// Braking eases toward 7 with a fraction of 0.024, about nine times faster than
				// accelerating.
				player_speed = Mathf.Lerp(player_speed, 7f, (speed_factor * 3f));
				
				temp_y = Mathf.Lerp(temp_y , 3f, 0.08f);
				
				child_trans.eulerAngles = new Vector3(temp_y, child_trans.eulerAngles.y, child_trans.eulerAngles.z);
			}

			if(!acc_pressed && !break_pressed)
			{
				player_speed = Mathf.Lerp(player_speed, 7f, (speed_factor/50.0f));
				
				temp_y = Mathf.Lerp(temp_y , 0.0f, 0.08f);
				
				child_trans.eulerAngles = new Vector3(temp_y, child_trans.eulerAngles.y, child_trans.eulerAngles.z);		
			}

			
			// Floors speed at 15, so braking and coasting never slow the bike below it while
			// driving.
			if(player_speed < 15f){
				player_speed = 15f;
			}
		}
		else{
		
			transform.eulerAngles = new Vector3(0f, 0f, 0f);
			
			child_trans.eulerAngles = new Vector3(0f, 0f, 0f);
			
			// The model is hidden while timer is below WaitTime and shown after it; timer wraps at
			// ResetPoint.
			timer += Time.deltaTime;
			if(timer < WaitTime)
			{
				child.SetActive(false);
			}
			if(timer > WaitTime)
			{
				child.SetActive(true);
			}
			if(timer > ResetPoint)
			{
				timer = 0f;
			}
			// Speed loses 6% per frame toward zero and the bike does not move forward until
			// reset_player clears the collision.
			player_speed = Mathf.Lerp(player_speed, 0f, (0.06f));
			
			return;
		}

		transform.Translate(Vector3.forward * player_speed * Time.deltaTime);

		// A dead zone of ±0.01 stops drift. For example, speed 50 with a tilt factor of 0.12 gives
		// a gain of 6.2.
		if(dir.x > 0.01 || dir.x < -0.01){
			speed_tilt = player_speed * tilt_factor + 0.2f;
		}
		else{
			speed_tilt = 0;
		}
		
		// Uses last frame's smoothed steering: with last_x 0.3 and a gain of 6.2 the target lies
		// 1.86 units to the side, and the bike moves 4×deltaTime of the way there.
		float target_x = transform.position.x + last_x * speed_tilt;

		target_pos_x = Mathf.Lerp(transform.position.x, target_x, 4 * Time.deltaTime);

		// Smooths steering 24% toward the new input each frame, so sideways drift lags the input.
		last_x = Mathf.Lerp(last_x, dir.x, 0.24f);

		transform.position = new Vector3 (target_pos_x, transform.position.y, transform.position.z);

		if(dir.x > 0.075f || dir.x < -0.075f){
			// Yaw is dir.x×speed and roll is -2.2 times that, e.g. dir.x 0.1 at speed 50 gives yaw
			// 5 and roll -11. Roll is only updated while the current target stays within ±16
			// degrees.
			wantedRot_y = dir.x * player_speed * 1f;
			if(wantedRot_z <= 16 && wantedRot_z >= -16)
				wantedRot_z = -dir.x * player_speed * 2.2f;
		}
		else{
			wantedRot_y = 0.0f;
			wantedRot_z = 0.0f;
		}
	
		float cur_eulerAngle_z = child.transform.eulerAngles.z;
		float cur_eulerAngle_y = child.transform.eulerAngles.y;
		
		// LerpAngle eases across the 0/360 wrap. The pitch from temp_y is kept when the angles are
		// written back.
		cur_eulerAngle_y = Mathf.LerpAngle(cur_eulerAngle_y, wantedRot_y, bike_rot_damp_value * Time.deltaTime);
		cur_eulerAngle_z = Mathf.LerpAngle(cur_eulerAngle_z, wantedRot_z, bike_rot_damp_value * Time.deltaTime);
		
		child.transform.eulerAngles = new Vector3 (child_trans.eulerAngles.x, cur_eulerAngle_y, cur_eulerAngle_z);

		// Road edges sit at x 23.14 and 36.9. On the first frame against an edge a sound plays and
		// dust spawns just outside it. shake_effect blocks repeats until the bike is back inside.
		if(transform.position.x >= 36.9f)
		{

			transform.position = new Vector3 (36.9f, transform.position.y, transform.position.z);

			if(!shake_effect)
			{
				shake_effect = true;

				Camera.main.SendMessage("play_accident_sound");

				GameObject dust = Instantiate (side_way_prefab, 
				new Vector3 (37.5f, transform.position.y, transform.position.z), Quaternion.identity);

				dust.transform.eulerAngles = new Vector3(0f, 0f, 90f);
			}
		}
		else if(transform.position.x < 23.14f)
		{
		
			transform.position = new Vector3 (23.14f, transform.position.y, transform.position.z);

			if(!shake_effect)
			{
				shake_effect = true;
				
				Camera.main.SendMessage("play_accident_sound");
				
				GameObject dust = Instantiate (side_way_prefab, 
				new Vector3 (22.1f, transform.position.y, transform.position.z), Quaternion.identity);

				dust.transform.eulerAngles = new Vector3(0f, 0f, 270f);
			}		
		}
		else
		{
			shake_effect = false;
		}


		current_z_dis = transform.position.z - last_z_pos;
		
		// Each time the bike has covered generate_dis along Z since the last call, the spawner
		// makes cars and the count goes up.
		if(current_z_dis > generate_dis)
		{
			if(AI_car_spawner!=null)
			AI_car_spawner.SendMessage("make_cars");
			
			last_z_pos = transform.position.z;
			generation_no++;
			
			// The checks shrink the gap to 60, 50 and 40 as the count reaches 20, 30 and 40.
			if(generation_no == 40)
				generate_dis -= 10;
			else if(generation_no == 30)
				generate_dis -= 10;
			else if(generation_no == 20)
				generate_dis -= 10;


		}

	}
	
	/// <summary>
	/// Adds 0.008 to the meter at most once every Next_Boost_Time seconds; at 0.85 or more the
	/// label turns white and grows.
	/// </summary>
	public void Fill_Boost(){
		if(Time.time > (Temp_Time + Next_Boost_Time))
		{ 
			Temp_Time = Time.time;
			Boost_Value.fillAmount =Boost_Value.fillAmount + 0.008f;
		}
		if(Boost_Value.fillAmount >=0.85f)
		{
			Nitro_Label.color = Color.white;
			Nitro_Label.fontSize = 140;
		}
		else
		{
			Nitro_Label.color = Color.black;
		}
	}
	
	public void Restore(){
		Flare_Effect.SetActive(false);
	}
	
	public void Add_Force()
	{
		// Boost needs the meter above 0.15.
		if(Boost_Value.fillAmount <=0.15f)
			return;
			
		// DontRequireReceiver lets the call go through even when no camera script handles Nitro.
		Main_Cam.SendMessage("Nitro", SendMessageOptions.DontRequireReceiver);
		
		player_speed = player_speed + 18; 
		player_speed = Mathf.Clamp(player_speed , 0 , max_player_speed -1);															//To Add Force
		Flare_Effect.SetActive(true);																	//To Enable Flare
		Main_Cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;			//To Enable Motion Blur
		print(Main_Cam.transform.GetComponent<Camera>().fieldOfView);
	}
	
	/// <summary>
	/// After the delay this turns off the flare and the camera's motion blur that Add_Force turned
	/// on.
	/// </summary>
	IEnumerator Flare_Stop(float sec)
	{
		yield return new WaitForSeconds(sec);
		Flare_Effect.SetActive(false);
		Main_Cam.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
	}
	
	/// <summary>
	/// Below combo speed a hit is a bump: the car is told to give way, speed drops to 12, and
	/// control returns after 1 s. At or above it is a crash that plays "die", empties the health
	/// bar and starts Now_Blink.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if(col.collider.CompareTag("AI_car"))
		{
			if(player_speed < combo_speed){
			
				col.collider.gameObject.SendMessage("give_me_path");
				flag_collided = true;
				player_speed = 12;
				
				if(Singleton<GameController>.Instance!=null){
					Singleton<GameController>.Instance.soundController.bikeerResponse();
				}
				
				StartCoroutine("reset_player");
			}else{
				if(Singleton<GameController>.Instance!=null){
					Singleton<GameController>.Instance.soundController.bikeHitCrash();
				}
				
				animator.GetComponent<Animation>().CrossFade("die",.01f);
				col.collider.gameObject.SendMessage("give_me_path");
				player_speed = 12;
				Slider.fillAmount = 0f;
				StartCoroutine("Now_Blink",1.5f);
			}
			if(Slow_Enim != null)
			{
				Slow_Enim.GetComponent<Enemy_Bike_AI>().I_Am_Hit_Slow_Down();
			}
		}
	}
	
	void OnTriggerEnter(Collider hit)
	{
		// Enemy foot or bat hits deal Damage_Amount at most once every Next_Time seconds, so with
		// the defaults ten hits 2 s apart take Health from 100 to 0.
		if (hit.GetComponent<Collider>().tag == "Enim_Foot" || hit.GetComponent<Collider>().tag == "Enim_Bat") {
			if (Time.time > Current_Time + Next_Time) {

                       if (Singleton<GameController>.Instance.soundController != null)
                                                Singleton<GameController>.Instance.soundController.bikeHit();

				Current_Time = Time.time;
				Health = Health - Damage_Amount;
				Slider.fillAmount = Health / 100f;	
				if (Health <= 0f) {
					animator.GetComponent<Animation>().CrossFade("die",.01f);
					Player_Die_Ticker.SetActive(true);
					StartCoroutine(Die(4f));
					// Turning off the collider stops further collisions during the 4 s before Die
					// shows game over.
					player_Collider.enabled = false;
					player_speed = 5f;
				}
					
			}
			
		}
	}
	/// <summary>
	/// After the delay, this restores the drive loop and sets the bar back from Health. It then
	/// holds flag_collided so Update blinks the bike for a second while reset_player counts down.
	/// </summary>
	IEnumerator Now_Blink(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		animator.GetComponent<Animation>()["drive_loop"].speed = 0.45f;
		animator.GetComponent<Animation>().Play("drive_loop");
	
		flag_collided = true;
		
		Slider.fillAmount = Health / 100f;
		
		StartCoroutine("reset_player");
	}
	
	
	/// <summary>
	/// Clears the collision after 1 s of scaled time, ending the blinking branch of Update.
	/// </summary>
	IEnumerator reset_player()
	{
		yield return new WaitForSeconds(1f);


		flag_collided = false;

		animator.GetComponent<Animation>().Play("drive_loop");
		child.SetActive(true);
	}
	
	IEnumerator Die(float sec)
	{
		yield return new WaitForSeconds (sec);
		_GO.GetComponent<InGameGUI>().Game_Over();
		// Freezing time here is undone by Awake on the next run.
		Time.timeScale = 0;
  	}
  	
  	/// <summary>
  	/// The health bar shows Health/100, so values run from 100 down to 0.
  	/// </summary>
  	public float Health = 100f;
	public float Damage_Amount = 10f;
	private float Next_Time  = 2f;
}
