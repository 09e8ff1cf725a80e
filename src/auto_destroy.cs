using UnityEngine;

public class auto_destroy: MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Removes this object 1.5 seconds after it spawns.
		Destroy (gameObject, 1.5f);
	
	}
	

}
