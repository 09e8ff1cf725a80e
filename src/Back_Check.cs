using UnityEngine;

public class Back_Check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider hit){
		
		// Only the player's collider triggers the slowdown message.
		if (hit.GetComponent<Collider>().tag == "Player") {
			// A missing SlowDown receiver up the hierarchy is not an error.
			SendMessageUpwards("SlowDown",SendMessageOptions.DontRequireReceiver);
		}
		
	}
	void Disable_Colliders (){

		gameObject.GetComponent<BoxCollider>().enabled = false;
		
	}

}
