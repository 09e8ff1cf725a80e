using UnityEngine;

public class Detect_Car : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	
	void   OnTriggerEnter(Collider hit)
	{
		if(hit.GetComponent<Collider>().tag=="AI_car")
		{
			// This notifies Lane_Move handlers on this object or its parents. A missing receiver
			// is not an error.
			SendMessageUpwards("Lane_Move",SendMessageOptions.DontRequireReceiver);
		}
	}

}
