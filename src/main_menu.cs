/*
 * Shows a two-button menu that stores game mode 1 or 2 in the static game_mode, which outlives the
 * scene load, and then loads the level scene.
 */
using UnityEngine;

public class main_menu : MonoBehaviour {
	private float native_width = 1280;
	private float native_height = 800;
	public static int game_mode;
	// Use this for initialization
	void Start () {
	
	}
	
	
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
	
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity, new Vector3(rx,ry,1));
		
		
		
		if(GUI.Button(new Rect(100,100,200,200),"1 Way")){
			game_mode = 1;
			Application.LoadLevel("level");
		}
		if(GUI.Button(new Rect(400,100,200,200),"2 Way")){
			game_mode = 2;
			Application.LoadLevel("level");
		}
		
	}
}
