using UnityEngine;
using GoogleMobileAds.Api; 
public class Visible_InVisible : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

     /// <summary>
     /// Unity calls these when any camera starts or stops rendering this object's renderer.
     /// </summary>
     void OnBecameVisible() 
    {
        print("Visible");
      
    }

    void OnBecameInvisible() 
    {
        print("In_Visible");
        
    }
}
