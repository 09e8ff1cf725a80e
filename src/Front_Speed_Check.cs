using UnityEngine;

public class Front_Speed_Check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider hit)
    {
        if (hit.GetComponent<Collider>().tag == "Player")
        {
            // Reaches MoveFast on this object or its parents; no error if none handles it.
            SendMessageUpwards("MoveFast", SendMessageOptions.DontRequireReceiver); 
        }
        
    }

    void Disable_Colliders()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
