using UnityEngine;

public class Game_Over : MonoBehaviour {

    public GameObject Rocket_Die_Ticker;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Die_With_Rocket()
    {
        print("it is died with rocket");
        // Rocket_Die_Ticker must be assigned in the Inspector before this runs.
        Rocket_Die_Ticker.SetActive(true);
    }

}
