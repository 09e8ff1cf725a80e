using UnityEngine;
using UnityEngine.UI;

public class MiniPanel : MonoBehaviour {

	[SerializeField] 
	public Text ref_Title;
	[SerializeField] 
	public Text ref_message;
		

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void DisableMe(){
		// Only hides the panel, so it can be shown again with its text unchanged.
		gameObject.SetActive (false);
	}
	

}
