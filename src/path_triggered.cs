using UnityEngine;

public class path_triggered : MonoBehaviour {

	public int my_trigger_no;
	private GameObject path_manager;

	void Start () {

		path_manager = GameObject.FindGameObjectWithTag ("path_manage");
	}

	public void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Player")) {
			// Tells the object tagged "path_manage" which trigger the player crossed.
			path_manager.SendMessage("make_next_path", my_trigger_no);
		}
	}
}
