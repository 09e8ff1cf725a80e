using UnityEngine;

public class change_texture : MonoBehaviour {

	private Renderer mine_renderer;
	private int current_tex_no;
	public Texture[] env_textures;

	// Use this for initialization
	void Start () {
		mine_renderer = gameObject.GetComponent<Renderer>();


		// Stages 1 to 3 use the texture at the same index. Element 0 and any other stage keep the
		// material's own texture.
		if(Singleton<GameController>.Instance.selectedStage == 1) {
			mine_renderer.material.mainTexture = env_textures[1];
		}

		if(Singleton<GameController>.Instance.selectedStage == 2) {
			mine_renderer.material.mainTexture = env_textures[2];
		}

		if(Singleton<GameController>.Instance.selectedStage == 3) {
			mine_renderer.material.mainTexture = env_textures[3];
		}

	}
	

}
