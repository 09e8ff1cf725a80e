using UnityEngine;

public class rotate : MonoBehaviour {
	
	public float speed =6f;	
			
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Rotates by speed degrees each frame; at 60 fps a speed of 6 gives 360 degrees per second.
	transform.Rotate(speed,0,0);
	}
}
