using UnityEngine;

public class rain_effect : MonoBehaviour {

	private player_controls player_script;
	private Transform mine_trans;
	private float temp;

	void Start () {

		// An object tagged "Player" with a player_controls component must exist when this starts.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		player_script = player.GetComponent<player_controls> ();

		mine_trans = transform;
	}
	
	// Update is called once per frame
	void Update() {

	}
}
