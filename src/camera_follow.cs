using UnityEngine;

public class camera_follow : MonoBehaviour {

	private Transform target;

	void Start () {

		// Keeps the screen from dimming or locking during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		target = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	void Update () {
	
		if (target == null)
			return;
	}
}
