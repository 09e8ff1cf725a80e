/*
 * Draws the car-selection screen with immediate-mode GUI and publishes the chosen car in the
 * static car_selected, which later scenes can read. Next and previous buttons cycle an index
 * through the cars and show the matching settings texture. Unlock state lives in PlayerPrefs keys
 * "car_locked" plus the index, where 1 means playable. A locked car instead shows a buy button
 * that spends the cash refreshed from "user_cash" every frame.
 */
using UnityEngine;

public class car_selection : MonoBehaviour {
	private int car_index;
	private int last_car_selected;
	private int total_cash;
	/// <summary>
	/// Static, so the choice survives scene loads; it is set on every index change and again when
	/// play is pressed.
	/// </summary>
	public static int car_selected;
	private GameObject ads_obj;
	
	public int[] car_prices;
	public Rect car_pricesR;
	public GUISkin skin;
	public GameObject[] cars;
	public Texture2D[] car_settings;
	public Rect car_settingsR;
	public GUIStyle next_btn;
	public Rect next_btnR;
	public GUIStyle prev_btn;
	public Rect prev_btnR;
	public GUIStyle play_btn;
	public Rect play_btnR;
	public GUIStyle back;
	public Rect backR;
	public Texture2D lock_tex;
	public Rect lock_texR;
	public GUIStyle buy_btn;
	public Rect buy_btnR;
	public Rect cash_label_textR;
	public Texture2D money_label;
	public Rect money_labelR;
	
	public Texture2D title;
	public Rect titleR;
	
	
	
	
	private float native_width = 1280;
	private float native_height = 800;
	/// <summary>
	/// Index 0 is never shown; the cars cycle from 1 to max_cars-1, that is 1 through 6.
	/// </summary>
	private int max_cars = 7;
	
	void OnEnable(){
		ads_obj = GameObject.FindGameObjectWithTag("ad_manager");
	}
	
	
	// Use this for initialization
	void Start () {
		car_index = 1;
		
		// On every start, car 2 is marked owned, and so is car 1 unless running on Android.
		if(Application.platform != RuntimePlatform.Android){
			PlayerPrefs.SetInt("car_locked1",1);
		}
		PlayerPrefs.SetInt("car_locked2",1);
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	// Update is called once per frame
	void Update () {
		total_cash = PlayerPrefs.GetInt("user_cash");
	}
	
	
	
	
	
	
	
	void OnGUI(){
		// Scale factors map the 1280x800 layout onto the real screen; a 1920x1200 screen gives 1.5
		// on both axes.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity, new Vector3(rx,ry,1));
		
		
		GUI.DrawTexture(titleR,title);
		if(GUI.Button(next_btnR,"",next_btn)){
			car_index++;
			// Next wraps from 6 back to 1, and previous below wraps from 1 to 6.
			if(car_index >= max_cars){
				car_index = 1;
			}
			car_selected = car_index;
		}
		
		
		if(GUI.Button(prev_btnR, "", prev_btn)){
			car_index--;
			if(car_index <= 0){
				car_index = max_cars-1;
			}
			car_selected = car_index;
		}
		
		
		GUI.DrawTexture(car_settingsR,car_settings[car_index]);
		
		GUI.DrawTexture(money_labelR,money_label);
		GUI.Label(cash_label_textR,total_cash.ToString(),skin.customStyles[5]);
		
		
		
		
		
		
		if(GUI.Button(backR,"",back)){
			Application.LoadLevel("main_menu2");
		}
		
		
		if(PlayerPrefs.GetInt("car_locked" + car_index) == 1){
			if(GUI.Button(play_btnR,"",play_btn)){
				car_selected = car_index;
				Application.LoadLevel("level2");
			}
			
		}
		else{
			if(GUI.Button(play_btnR,"", buy_btn)){
				// Buying needs strictly more cash than the price, so equal cash does nothing. The
				// new balance and the unlock flag are saved at once, so the play button appears on
				// the next GUI pass.
				if(total_cash>car_prices[car_index]){
					total_cash = total_cash - car_prices[car_index];
					PlayerPrefs.SetInt("user_cash",total_cash);
					PlayerPrefs.SetInt("car_locked" + car_index.ToString(),1);
				
				}
				
				}
			
			
			GUI.DrawTexture(lock_texR,lock_tex);
			GUI.Label(car_pricesR,car_prices[car_index].ToString(),skin.customStyles[6]);
		}
		
		
		
		
	}
	
	
}
