/*
 * In-race HUD drawn with immediate-mode GUI, laid out for a 1280x800 design and scaled to the
 * screen. Each frame, Update copies stats from the player's player_controls, unless the run has
 * ended, and eases three slide-in popups (high speed, opposite lane, close calls). OnGUI draws all
 * of this only while Now_Show is set, and it swaps to the pause or game-over panel when needed.
 * The pause button stops time and audio; resume, mainmenu and replay undo that. call_game_end
 * turns the run's stats into coins once and saves a new best score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameGUI : MonoBehaviour 
{
	public GUISkin skin;
	public Texture2D speed_tray ;
	public Rect speed_trayR;
	public Rect speed_textR;
	
	public Texture2D  distance_tray; 
	public Rect distance_trayR;
	public Rect distance_textR;
	
	public Texture2D  hs_tray;
	public Rect hs_trayR;
	public Rect hs_textR;

	public Texture2D  score_tray;
	public Rect score_trayR;
	public Rect score_textR;
	
	public Texture2D  op_dir_tray  ;
	public Rect op_dir_trayR;
	public Rect op_dir_textR;
	
	public Texture2D  combo_tray;
	public Rect combo_trayR;
	public Rect combo_textR;
	
	public Texture2D best ;
	public Rect bestR ;
	public Rect best_textR;
	
	public Texture2D missile_tray ;
	public Rect missile_trayR ;
	public Texture2D missile_text ;
	public Rect missile_textR ;
		
	public Rect missile_textR1 ;	
	public Rect missile_seconds_text;
	int missile_seconds ;
	public Texture2D push_to_fire; 
	public Rect push_to_fireR; 

	public Texture2D pause_bg ; 
	public Rect pause_bgR ; 
	public Texture2D pause_bg_box ; 
	public Rect pause_bg_box_R ; 

	public GUIStyle pauseBtn ; 
	public Rect pauseBtnR ; 
	/// <summary>
	/// Static so other scripts can read it; it is reset to false in Start, resume, mainmenu and
	/// replay.
	/// </summary>
	public static bool is_paused ;

	public GUIStyle Resume ; 
	public Rect ResumeR ; 

	public GUIStyle Restart ; 
	public Rect RestartR ; 

	public GUIStyle Menu ; 
	public Rect MenuR ; 

	bool showPause ;

	bool game_end ;

	public Texture fire_btn_green ;
	public Texture fire_btn_red ;
	public GUITexture fire_btn; 

	/// <summary>
	/// Static control scheme; OnEnable turns the default 0 into 1.
	/// </summary>
	public static int control_modes  ; 
	/************************************* Final Screen ********************************/
	public Texture2D final_bg ; 
	public Rect final_bgR; 
	public Texture2D final_bg_box ;
	public Rect final_bg_box_R ;
	public Rect [] final_distances ; 
	public Rect final_scoresR;
	public Rect final_cashR;
	
	public Rect final_restartR ; 
	public Rect final_main_menuR ; 

	/// <summary>
	/// Static counter, zeroed in Start and compared against 5 when the run ends.
	/// </summary>
	public static int car_destroyed ; 
	

	/// <summary>
	/// Design resolution behind every Rect; at 1920x1200 the scale factors rx and ry become 1.5
	/// each.
	/// </summary>
	private float native_width = 1280f;
	private float native_height = 800f;
	
	private GameObject ads_obj ;

	public GameObject gui_buttons;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject levelClear;

	float timer;

	GameObject player; player_controls player_script;

	public int distance_travelled,close_overtakes;

	int temp_close_calls ; 
	public int  hs_dis_travelled ;  float temp_hs ;
 
	public float op_dir_dis; float temp_op_dir_dis;

	float speed_of_car  ;

	public int final_cash  ;
	int score ; 
	int missile_count ;
	int highest_score ; 
	/// <summary>
	/// The four parts of the end-of-run payout, filled in call_game_end.
	/// </summary>
	public int[] cashier = new int[4];
	public Rect [] cashierR = new Rect[4]; 
	bool flag_matrix_done ;

	float rx,ry;

	GameObject button_controller ;	
	bool flag;
	bool hideALL_ongui;

	public bool Now_Show ;

	public bool Add_Check = true;

	void OnEnable()
	{
			if ( InGameGUI.control_modes == 0)
				{	InGameGUI.control_modes = 1 ;	}
			if(AdsManager.Instance)
			AdsManager.Instance.HideBanner();
	}

	/// <summary>
	/// Expects an object tagged Player that carries player_controls; Update reads it every frame.
	/// </summary>
	void Start () 
	{
		if(Singleton<GameController>.Instance.soundController)
		{
			Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
			Singleton<GameController>.Instance.soundController.bikeEngine();
		}
		hideALL_ongui = false  ;
		 Now_Show = false ;
		button_controller = GameObject.FindGameObjectWithTag("button_controller"); 
		InGameGUI.is_paused = false ;
		player = GameObject.FindGameObjectWithTag("Player"); 
		player_script = player.GetComponent<player_controls>();
		highest_score = PlayerPrefs.GetInt("highest_score",0); 
		// The scale is taken once here, so a later resolution change is not reflected.
		rx =  Screen.width/native_width;
		ry = Screen.height/native_height;
		InGameGUI.car_destroyed = 0 ;
	}


	bool is_hs , is_opp_dir , is_close_call ;

	/// <summary>
	/// Slide offsets in design pixels, from 0 (hidden) to 275 (fully shown).
	/// </summary>
	float hs_threshold ;	float opd_threshold ; float close_call_threshold ;
    void Update () 
	{
		// Once the run ends, the displayed values freeze at their last frame.
		if(!game_end)
		{
			distance_travelled =(int) player_script.total_distance;  
			temp_hs =  player_script.show_hs;  
	        temp_op_dir_dis = player_script.show_op_lane_dis;  
	        temp_close_calls = player_script.show_close_calls;  
			missile_count = player_script.missiles_avail;

			if(temp_hs>0)
			is_hs = true;
			else
			is_hs = false;

			if(temp_op_dir_dis>0)
			is_opp_dir = true;
			else
			is_opp_dir = false;

			if(temp_close_calls>0)
			is_close_call = true;
			else
		    is_close_call = false;

			speed_of_car = player_script.player_speed * 2;
			missile_seconds = (int)player_script.missile_time;
			// Shows a countdown: a missile_time of 3.4 truncates to 3, so 7 sec is shown.
			missile_seconds = 10- missile_seconds;
			score = player_script.total_score;

			if(is_hs && hs_threshold<275)
			{ 
				// At 900 units per second a popup covers 0 to 275 in about 0.3 s; scaled deltaTime
				// means popups do not move while paused.
				hs_threshold = Mathf.MoveTowards( hs_threshold,275, 900 * Time.deltaTime); 
			}
			else if(!is_hs && hs_threshold>0)
			{
				hs_threshold = Mathf.MoveTowards( hs_threshold,0, 900 * Time.deltaTime); 
			}

			if(is_close_call && close_call_threshold<275)
			{ 
				close_call_threshold = Mathf.MoveTowards( close_call_threshold,275, 900 * Time.deltaTime); 
			}
			else if(!is_close_call && close_call_threshold>0)
			{
				close_call_threshold = Mathf.MoveTowards( close_call_threshold,0, 900 * Time.deltaTime); 
			}


			if(is_opp_dir && opd_threshold<275)
			{ 
				opd_threshold = Mathf.MoveTowards( opd_threshold,275, 900 * Time.deltaTime); 
			}
			else if(!is_opp_dir && opd_threshold>0)
			{
				opd_threshold = Mathf.MoveTowards( opd_threshold,0, 900 * Time.deltaTime); 
			}

		}

	}
	void OnGUI()
	{
		// Set by mainmenu and replay so nothing is drawn while the next scene loads.
		if(hideALL_ongui) return ;

		if(Now_Show)
		{
			// Scales every following Rect from design space to the actual screen.
			GUI.matrix = Matrix4x4.TRS(new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry,1));
				

			if(!showPause && !game_end)
			{
				// Pausing hides the on-screen buttons, stops time and silences all audio until
				// resume.
				if (GUI.Button ( pauseBtnR, string.Empty,pauseBtn))
				{
					gui_buttons.SetActive(false); 
					showPause = true ;
					InGameGUI.is_paused = true ;
					Time.timeScale = 0 ;
					AudioListener.pause = true ; 
					print("game Pause");
					if(AdsManager.Instance)
					AdsManager.Instance.OnGamePause();
				}
			
				GUI.DrawTexture(bestR, best);
				GUI.Label(best_textR,"Best Score : "+ highest_score.ToString(),skin.customStyles[2]);

				GUI.DrawTexture(score_trayR, score_tray);
				GUI.Label(score_textR,"Curr Score : "+ score.ToString(),skin.customStyles[2]);
		
				GUI.DrawTexture(speed_trayR, speed_tray);
				GUI.Label(speed_textR,(speed_of_car.ToString("0") +" KmH"),skin.customStyles[2]);  
				GUI.DrawTexture(distance_trayR, distance_tray);                   
				// distance_travelled is an int, so the format always ends in ".00".
				GUI.Label(distance_textR,(distance_travelled.ToString("0.00")+" km"),skin.customStyles[3]);		
				GUI.DrawTexture(missile_textR, missile_tray);
				GUI.Label(missile_textR,"x"+ missile_count.ToString(),skin.customStyles[2]);
				// The fire button texture changes only while missiles remain: green while a fired
				// missile is active, red otherwise.
				if(missile_count>0 )
				{
					if(player_script.flag_missile_fired == true)
					{
						
						GUI.DrawTexture(missile_trayR, missile_text);
						GUI.Label (missile_seconds_text,missile_seconds.ToString()+"sec",skin.customStyles[2]);	
						
						fire_btn.texture = fire_btn_green ;
					}
					else
						fire_btn.texture = fire_btn_red ;
				}

				if(hs_threshold !=0)
				{
					// Slides in from the right edge: at a threshold of 275 the tray sits at x 785
					// and the text at x 975.
					hs_trayR.x = 1060-hs_threshold;
					hs_textR.x = 1250-hs_threshold;	
					GUI.DrawTexture(hs_trayR, hs_tray);
		     		GUI.Label(hs_textR,"Hi-Speed : " + (temp_hs.ToString("0.00")),skin.customStyles[0]);
				}
				if(opd_threshold !=0)
				{
					// Slides in from off-screen left: at 275 the tray reaches x 28.
					op_dir_trayR.x = -247+opd_threshold;
					op_dir_textR.x = -196+opd_threshold;
					GUI.DrawTexture(op_dir_trayR, op_dir_tray);
		     		GUI.Label(op_dir_textR,temp_op_dir_dis.ToString("0.00"),skin.customStyles[0]);
				}
				if(close_call_threshold !=0)
				{
					combo_trayR.x = -247+close_call_threshold;
					combo_textR.x = -50+close_call_threshold;
					GUI.DrawTexture(combo_trayR, combo_tray);
		     		GUI.Label(combo_textR,"x" + temp_close_calls.ToString(),skin.customStyles[0]);
				}

			}
			else
			{
		    	// Reached when paused or ended; the panel is re-activated on every GUI pass while
		    	// that holds.
		    	if(game_end)
				{
					 gameOverPanel.SetActive(true);
				}
				else
				{
					pausePanel.SetActive(true);
				}
			}
		}
	}


    void showAdds()
	{
	}

	public void resume()
	{
		// Undoes the pause button: restarts the bike sound, time, audio and the on-screen buttons.
		Singleton<GameController> .Instance.soundController.ref_BikerSound(true);
		
		pausePanel.SetActive(false);
		gui_buttons.SetActive(true); 
		showPause = false ;
		InGameGUI.is_paused = false ;
		Time.timeScale = 1 ;
		AudioListener.pause = false ; 
	}

	public void mainmenu()
	{

		if(AdsManager.Instance)
			AdsManager.Instance.OnMainMenuButton();

		Singleton<GameController> .Instance.soundController.ref_BikerSound(false);
		hideALL_ongui= true ;
		showAdds();
		gui_buttons.SetActive(false); 
		showPause = false ;
		InGameGUI.is_paused = false ;
		Time.timeScale = 1 ;
		AudioListener.pause = false ; 
		// Time scale and audio pause are restored before loading, since both carry across scenes.
		SceneManager .LoadScene ("MainMenu"); 

	}
	public void replay()
	{
		if(AdsManager.Instance)
			AdsManager.Instance.OnReplayButton();
		
		Singleton<GameController> .Instance.soundController.ref_BikerSound(true);
		Singleton<GameController> .Instance.soundController.bikeEngine();
		hideALL_ongui= true ;
		showAdds();
		gui_buttons.SetActive(false); 
		showPause = false ;
		InGameGUI.is_paused = false ;
		Time.timeScale = 1 ;
		AudioListener.pause = false ; 
		
		// Replay always reloads the scene named "level2".
		SceneManager .LoadScene ("level2"); 

	}

    public void call_game_end() 
	{
		// The game_end guard keeps the payout to one per run; Game_Over sets it without paying,
		// and Show_Bonus clears it again.
		if(!game_end)
		{
			gui_buttons .SetActive(false);
			game_end = true ;

		    if(score>highest_score)
			{
		        PlayerPrefs.SetInt("highest_score",score);
			}
			distance_travelled =(int) player_script.total_distance;
			close_overtakes = player_script.close_calls;
			hs_dis_travelled = (int) player_script.keep_above_hs; 
			
			op_dir_dis = player_script.opposit_lane_dis;
			
			cashier[0] = distance_travelled/2;
			cashier[1] = close_overtakes*5;
			// Integer division floors to an even number: 37 becomes 18 and then 36. Example:
			// distance 120, 4 close calls, 37 high-speed and 15.8 opposite-lane gives 60+20+36+15
			// = 131.
			cashier[2] = hs_dis_travelled/2*2;
			cashier[3] = (int)op_dir_dis ;
			
			final_cash = cashier[0]+cashier[1]+cashier[2]+cashier[3];
			
			Singleton<GameController>.Instance.storeManager.addCoins(final_cash);
			
			
			print("final_cash "+final_cash);
			// Each achievement check runs only past its threshold: 50 distance, 15 close calls,
			// 20000 score, 5 destroyed vehicles.
			if(distance_travelled>=50)
				check_for_distance_ach();
			if(close_overtakes>=15)
				check_for_close_call_ach(); 
			if(score>=20000)
				check_for_score_ach();
			if(car_destroyed>=5)
				check_for_veh_des_ach();
		}
	
	}
	/// <summary>
	/// Clearing game_end resumes the per-frame stat updates and lets call_game_end pay out again.
	/// </summary>
	public void Show_Bonus()
	{
		game_end =false;
		print("CAlled");

	}


	public void check_for_distance_ach()
	{
	}
	public void check_for_score_ach()
	{
	}
	public void check_for_close_call_ach()
	{
	}
	public void check_for_veh_des_ach()
	{
	}


	/// <summary>
	/// Ends the run without a payout; the HUD then gives way to the game-over panel.
	/// </summary>
	public void Game_Over()
	{
		game_end =true;
	}


}
