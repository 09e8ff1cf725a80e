using UnityEngine;

public class day_night_controller : MonoBehaviour {

	public GameObject rain_obj;
	public Light main_light;
	private bool is_day;
	/// <summary>
	/// Light level that moves between 0.2 at night and 0.6 by day.
	/// </summary>
	private float color_threshold = 0.2f;

	void Start () {

		is_day = true;

		if (Singleton<GameController>.Instance.selectedStage > 3) {
			main_light.intensity = 0.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (is_day) {
			if (color_threshold != 0.6f) {
				// Day brightens at 0.2 per second, taking 2 seconds from 0.2 to 0.6. Night dims at
				// 0.1 per second, taking 4 seconds. MoveTowards lands exactly on the target, so
				// the != checks end each fade.
				color_threshold = Mathf.MoveTowards (color_threshold, 0.6f, 0.2f * Time.deltaTime);
				rain_obj.SetActive(false);

				// Only stages 1 and 2 follow the fade. Stages above 3 start unlit in Start.
				if(Singleton<GameController>.Instance.selectedStage <= 2) {
					main_light.intensity = color_threshold;
				}
			}
		} 
		else {
			if (color_threshold != 0.2f) {
				color_threshold = Mathf.MoveTowards (color_threshold, 0.2f, 0.1f * Time.deltaTime);
				rain_obj.SetActive(true);

				if(Singleton<GameController>.Instance.selectedStage <= 2) {
					main_light.intensity = color_threshold;
				}
			}
		}
	}

	public void day() {
		is_day = true;
	}

	public void night() {
		is_day = false;
	}
}
