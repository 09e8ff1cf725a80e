using UnityEngine;

/// <summary>
/// Holds the ticker's NGUI position tween.
/// </summary>
public class Ticker_Handler : MonoBehaviour {

	public TweenPosition Tweener1;

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

	}


	// when ticker tween  finish.
	public void Killer_Ticker_Finished(){


	}

}
