/*
 * Trigger on a child of an enemy bike that sets the parent Enemy_Bike_AI's left-car flag while a
 * collider tagged AI_car is inside it, and clears it on exit.
 */
using UnityEngine;

public class Detect_Left_Car : MonoBehaviour {
	public GameObject _Parent;
	// Use this for initialization
	void Start () {
		// The parent is captured at Start, so this object must sit directly under the bike holding
		// Enemy_Bike_AI.
		_Parent = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void   OnTriggerEnter(Collider hit)
	{
		if(hit.GetComponent<Collider>().tag=="AI_car")
		{
			_Parent.GetComponent<Enemy_Bike_AI>()._Car_Is_At_Left=true;
		}
	}
	
	
	void   OnTriggerExit(Collider hit)
	{
		if(hit.GetComponent<Collider>().tag=="AI_car")
		{
			_Parent.GetComponent<Enemy_Bike_AI>()._Car_Is_At_Left=false;
		}
	}
}
