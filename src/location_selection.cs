/*
 * Scales a 1280x800 layout to the screen and draws two buttons. One loads the car-selection scene;
 * the other stores track 1 in the static track_selected and loads the level scene.
 */
using UnityEngine;

public class location_selection : MonoBehaviour {
	public static int track_selected;
	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity, new Vector3(rx,ry,1));
	
		if(GUI.Button(new Rect(900,650,150,100),"Play")){
			Application.LoadLevel("car_selection");
		}
		if(GUI.Button(new Rect(200,300,150,100),"Desert")){
			track_selected = 1;
			Application.LoadLevel("level");
		}
	}
}
