using UnityEngine;

public class Deteck_Attack : MonoBehaviour {


	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// This needs an Animation component holding a clip named "Hit".
	/// </summary>
	void I_AM_Hit()
	{
		GetComponent<Animation>().Play("Hit");
	}

}
