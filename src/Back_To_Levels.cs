using UnityEngine;

public class Back_To_Levels : MonoBehaviour {

	public GameObject Adds;

	// Use this for initialization
	void Start () {

		Adds = GameObject.FindGameObjectWithTag ("ad_manager");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {

		// The ad request below still runs in this frame, since the scene load is deferred.
		Application.LoadLevel ("Level_Sellection");
		
		// Stays null when no object is tagged ad_manager, and the ad is then skipped.
		if (Adds != null) {
			
			Adds.SendMessage ("show_Heyzap_app_ads");
		}

	}
	
}
