using UnityEngine;

public class text_effect : MonoBehaviour {

	private TextMesh t;
	private float temp;
	private float r, g, b;
	private Vector3 temp_pos;

	// Use this for initialization
	void Start () {
		t = gameObject.GetComponent("TextMesh") as TextMesh;
		r = t.color.r; g = t.color.g; b = t.color.b;

		// Tilts the text 45 degrees about x.
		transform.eulerAngles = new Vector3 (45.0f, 0.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame the alpha moves 2% toward zero and the text rises 0.025. Both steps are per
		// frame, not per second. Below an alpha of 0.1 the object is destroyed.
		temp = Mathf.Lerp (t.color.a, 0.0f, 0.02f);
		t.color = new Vector4(r,g,b,temp);

		temp_pos = transform.position;
		transform.position = new Vector3 (temp_pos.x, temp_pos.y + 0.025f, temp_pos.z);

		if (temp < 0.1f) {
			Destroy(gameObject);
		}
	}
}
