using UnityEngine;

public class text_effect : MonoBehaviour {

	private TextMesh text_mesh;
	private float alpha;
	private float r, g, b;
	private Vector3 temp_pos;

	// Use this for initialization
	void Start () {
		text_mesh = gameObject.GetComponent<TextMesh>();
		r = text_mesh.color.r; g = text_mesh.color.g; b = text_mesh.color.b;

		// Tilts the text 45 degrees about x.
		transform.eulerAngles = new Vector3 (45.0f, 0.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame the alpha moves 2% toward zero and the text rises 0.025. Both steps are per
		// frame, not per second. Below an alpha of 0.1 the object is destroyed.
		alpha = Mathf.Lerp (text_mesh.color.a, 0.0f, 0.02f);
		text_mesh.color = new Vector4(r,g,b,alpha);

		temp_pos = transform.position;
		transform.position = new Vector3 (temp_pos.x, temp_pos.y + 0.025f, temp_pos.z);

		if (alpha < 0.1f) {
			Destroy(gameObject);
		}
	}
}
