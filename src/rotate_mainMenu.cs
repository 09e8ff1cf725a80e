using UnityEngine;

/// <summary>
/// Spins the object about its vertical axis at speed degrees per second, independent of frame rate.
/// </summary>
public class rotate_mainMenu : MonoBehaviour {
	public float speed = 30;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,speed*Time.deltaTime,0);
	}
}
