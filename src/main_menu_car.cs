/*
 * Draws the main menu in a 1280x800 layout scaled to the screen: logo, play, rate, share,
 * settings, sound, music and control-mode widgets. The is_info, is_quit and is_settings flags
 * choose which parts are drawn. The sound and music toggles persist through Constants and swap
 * each button's normal look between its active and focused states. The control mode is saved in
 * PlayerPrefs under "control_modes" and mirrored into InGameGUI.control_modes. Start sends
 * "ShowBanner" to the ad-manager object that Awake finds, and Unity runs Awake first.
 */
using UnityEngine;
using System;
public class main_menu_car : MonoBehaviour {
	private float native_width = 1280;
	private float native_height = 800;
	public static int game_mode;
	public static int location_selected = 0;
	public GUISkin skin;
	
	private int max_locations = 1;
	private int location_index;
	
	private bool is_location;
	private bool is_game_mode;
	private bool is_car_seletion;
	private bool is_settings;
	private bool is_quit;
	private bool is_info;
	
	public int[] track_prices;
	public Rect[] track_pricesR;
	
	
	
	
	public GameObject[] locations;
	public Texture2D logo;
	public Rect logoR;
	public GUIStyle play_btn;
	public Rect play_btnR;
	public GUIStyle game_btn;
	public Rect game_btnR;
	
	public GUIStyle rate_btn;
	public Rect rate_btnR;
	
	public GUIStyle sound_btn;
	public Rect soundR;
	public GUIStyle music_btn;
	public Rect music_btnR;
	private bool isMusicMute;
	private bool isSoundMute;
	
	
	//location selection relatedd
	public GUIStyle desert;
	public Rect desertR;
	public GUIStyle desert_night;
	public Rect desert_nightR;
	public GUIStyle beach;
	public Rect beachR;
	public GUIStyle beach_night;
	public Rect beach_nightR;
	
	public GUIStyle back;
	public Rect backR;
	
	
	
	public GUIStyle one_way;
	public Rect one_wayR;
	public GUIStyle two_way;
	public Rect two_wayR;
	
	
	public Texture2D location_sel_bg;
	
	
	public Texture2D lock_tex;
	public Rect[] lock_texR;
	public GUIStyle buy_btn;
	public Rect buy_btnR;
	
	public Texture2D money_label;
	public Rect money_labelR;
	public Rect cash_label_textR;
	
	public GUIStyle leaderboard;
	public Rect leaderboardR;
	
	public GUIStyle ach;
	public Rect achR;
	
	
	public GUIStyle settings;
	public Rect settingsR;
	
	
	public Texture2D setting_bg;
	public Rect settings_bgR;
	
	private int total_cash;
	private GameObject ads_obj;
	
	
	
	public Texture2D[] control_modes;
	/// <summary>
	/// Kept in the range 1 to 2 and used minus one as an index into control_modes, so that array
	/// needs at least two textures.
	/// </summary>
	private int control_mode_index;
	public Rect control_mode;
	
	
	
	public GUIStyle set_back;
	public Rect set_backR;
	public GUIStyle set_next;
	public Rect set_nextR;
	public GUIStyle set_prev;
	public Rect set_prevR;
	private float x_threshold;
	
	
	
	
	public Texture2D quit_bg;
	public Rect quit_bgR;
	public GUIStyle yes;
	public Rect yesR;
	public GUIStyle no;
	public Rect noR;
	
	public GUIStyle quit_btn;
	public Rect quit_btnR;
	
	
	
	
	
	public Texture2D info;
	public GUIStyle info_btn;
	public Rect info_btnR;
	
	bool is_main;
	
	
	// Use this for initialization
	void Awake () {
		ads_obj = GameObject.FindGameObjectWithTag("ad_manager");
		
		
		
		
		
		// The mute flags and button looks are set from the saved settings, so the first drawn
		// frame already matches them.
		if(!Constants.isMusicOn()){
			isMusicMute = true;
			music_btn.normal = music_btn.active;
		}
		else{
			isMusicMute = false;	
			music_btn.normal = music_btn.focused;
		}
		
		if(!Constants.isSoundOn()){
			isSoundMute = true;
			sound_btn.normal = sound_btn.active;
			
		}
		else{
			isSoundMute = false;
			sound_btn.normal = sound_btn.focused;
		}
		
		
		
		
		control_mode_index = PlayerPrefs.GetInt("control_modes");
		// A stored 0 is the PlayerPrefs default for a missing key; it becomes mode 1, which is
		// saved.
		if(control_mode_index == 0){
			control_mode_index = 1;
			InGameGUI.control_modes = control_mode_index;
			PlayerPrefs.SetInt("control_modes",1);
		}else{
			InGameGUI.control_modes = control_mode_index;
		}
		
		
		
		
	}
	
	
	// Use this for initialization
	void Start () {
		ads_obj.SendMessage("ShowBanner");
		
		
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(is_info){
				is_info = false;
			}
		}
		
		
		
		// Moves this object forward 40 units per second along its own z axis.
		this.transform.Translate(0,0,40*Time.deltaTime);
		total_cash = PlayerPrefs.GetInt("user_cash");
	}
	
	
	
	
	
	
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity, new Vector3(rx,ry,1));
		// Recomputed every frame: a yaw of 250 degrees gives 125, and results under 0.1 are set to
		// 0.
		int thisAngle = (int)transform.eulerAngles.y;
		x_threshold = (thisAngle%360)*0.5f;
		if(x_threshold < 0.1f){
			x_threshold =0;	
		}
		 
		 
		if(!is_quit && !is_info)
		GUI.DrawTexture(logoR,logo);
		
		if(!is_info){
			if(!is_quit){
				if(GUI.Button(play_btnR,"",play_btn)){
					Application.LoadLevel("main_game_selection");
				}
			}
		
		
		
			if(!is_quit)
			GUI.Label(new Rect(400,800,100,50),"Max : " + PlayerPrefs.GetInt("max_money"));
		if(!is_quit)
		GUI.DrawTexture(control_mode,control_modes[control_mode_index - 1]);
		
		}
		else{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),info);
			// The info screen also closes on a mouse release inside info_btnR, checked by hand
			// besides the button drawn below.
			if(info_btnR.Contains(UnityEngine.Event.current.mousePosition) && UnityEngine.Event.current.type == EventType.MouseUp){
				is_info = false;
			}
		}
		
		
		if(is_info){
			if(GUI.Button(info_btnR,"",info_btn)){
				is_info = false;
			}
		}else{
			if(GUI.Button(rate_btnR,"",rate_btn)){
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.elvorio.simplerally.free&hl=en");
			}
			if(!is_settings){
			if(GUI.Button(achR,"",ach)){
				ads_obj.SendMessage("ShareInfoButtonTouched");
				
			}
			}
			
			if(!is_settings){
			if(GUI.Button(settingsR,"",settings)){
				is_settings = true;
			}
			}
			
			if(GUI.Button(soundR,"",sound_btn)){
			isSoundMute = !isSoundMute;
			
			if(isSoundMute){
				sound_btn.normal = sound_btn.active;
				// The value passed to Constants is 1 when muted and 0 when unmuted; the music
				// toggle below uses the same mapping.
				Constants.setSound(1);
			}
			else{
				sound_btn.normal = sound_btn.focused;
				Constants.setSound(0);
			}
			}
		if(GUI.Button(music_btnR,"",music_btn)){
			
			isMusicMute = !isMusicMute;  
			
			if(isMusicMute){
				music_btn.normal = music_btn.active;
				Constants.setMusic(1);
			}
			else{
				music_btn.normal = music_btn.focused;
				Constants.setMusic(0);
			}
		}
			
		GUI.DrawTexture(control_mode,control_modes[control_mode_index-1]);
		// Outside settings, the control-mode image itself works as a toggle: each mouse release
		// over it steps 1 to 2 to 1, saves the mode and copies it to InGameGUI.
		if(!is_settings && control_mode.Contains(UnityEngine.Event.current.mousePosition) && UnityEngine.Event.current.type == EventType.MouseUp){
			control_mode_index++;
			if(control_mode_index >2){
				control_mode_index = 1;
			}
			
			PlayerPrefs.SetInt("control_modes",control_mode_index);
			InGameGUI.control_modes = control_mode_index;
		}
		
		
		
		
		
		
		}
		
		
		
		
		
		
		
		
		
		if(is_settings){
			
			GUI.DrawTexture(settings_bgR,setting_bg);
			
		
			if(GUI.Button(set_backR,"",set_back)){
				is_settings = false;
			}
			// Inside settings, the same cycling is done through a real button drawn with the
			// current mode's texture.
			if(GUI.Button(control_mode,control_modes[control_mode_index - 1])){
				control_mode_index++;
				if(control_mode_index >2){
					control_mode_index = 1;
				}
				
				PlayerPrefs.SetInt("control_modes",control_mode_index);
				InGameGUI.control_modes = control_mode_index;
			}
			
			
			// The yes and no buttons are drawn inside the settings panel; yes quits the
			// application, and no closes the panel and clears is_quit.
			if(GUI.Button(yesR,"",yes)){
				Application.Quit();
			}
			if(GUI.Button(noR,"",no)){
				is_settings = false;
				is_quit = false;
			}
			
		}
		
		
		
		
	}
	
	
	
	
	
	
	
	
	
	
	public void check_ach(){
		// Walks achievement numbers 1 through 12 and passes each one stored as 1 to the ad
		// manager's unlock_ach handler.
		for(int y=1;y<=12;y++){
	 		if(PlayerPrefs.GetInt("ach_unlocked_" + y) == 1){
				ads_obj.SendMessage("unlock_ach",y);
			}
		}
	}
}
