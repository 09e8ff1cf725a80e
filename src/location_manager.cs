using UnityEngine;

public class location_manager : MonoBehaviour {

	public GameObject[] locations;
	public GameObject night_lights;

	void Start () {
	
		// This only switches scenery on, and anything not listed keeps its scene state. Stages 1
		// and 2 share entries 4 and 5, and stage 4 also enables night lights.
		if (Singleton<GameController>.Instance.selectedStage == 1) {
			locations[1].SetActive(true);
			locations[2].SetActive(true);
			locations[3].SetActive(true);
			locations[4].SetActive(true);
			locations[5].SetActive(true);
		}

		if (Singleton<GameController>.Instance.selectedStage == 2) {
			locations[4].SetActive(true);
			locations[5].SetActive(true);
			locations[6].SetActive(true);
		}

		if (Singleton<GameController>.Instance.selectedStage == 3) {
			locations[7].SetActive(true);
			locations[8].SetActive(true);
			locations[9].SetActive(true);
		}

		if (Singleton<GameController>.Instance.selectedStage == 4) {
			locations[10].SetActive(true);
			locations[11].SetActive(true);
			locations[12].SetActive(true);

			night_lights.SetActive(true);
		}
	
	}
}
