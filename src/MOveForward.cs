using UnityEngine;

public class MOveForward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each frame the move grows with the current z position, so the object speeds up the
		// farther along it is.
		transform.Translate (new Vector3(0.0f, 0.0f, transform.position.z+0.5f));
	
	}
}
