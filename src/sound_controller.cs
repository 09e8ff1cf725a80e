using UnityEngine;

/// <summary>
/// Drives engine pitch and volume from player speed in four bands and plays a gear sound whenever
/// the band changes.
/// </summary>
public class sound_controller : MonoBehaviour {

	private GameObject player;
	private player_controls player_script;
	private float speed;
	private AudioSource audio_player;

	private float pitch_threshold;
	private int counter;

	private int current_gear = 1;

	void Start () {
	
		player = GameObject.FindGameObjectWithTag ("Player");
		player_script = player.GetComponent<player_controls> ();

		audio_player = gameObject.GetComponent<AudioSource>();
	}


	void Update () {

		// Speed is doubled before it is compared with 40, 80 and 100.
		speed = player_script.player_speed * 2.0f;

		if (speed < 40.0f) {

			pitch_threshold = 0.9f;

			// On entering a band, pitch jumps to a fixed start value and then lerps toward the
			// band's target. For example, band 2 starts at 0.6 and climbs toward 1.1. Bands 3 and
			// 4 keep the previous volume.
			if(current_gear != 1) {
				current_gear = 1;
				audio_player.pitch = 0.4f;
				audio_player.volume = 0.5f;
				// Sent to the main camera, which needs a play_gear_up receiver.
				Camera.main.SendMessage("play_gear_up");
			}

			// Lerps by a fixed fraction per frame, so the approach speed depends on frame rate.
			audio_player.pitch = Mathf.Lerp (audio_player.pitch, pitch_threshold, 0.04f);
		}
		else if (speed < 80.0f) {

			pitch_threshold= 1.1f;

			if(current_gear != 2) {
				current_gear = 2;
				audio_player.pitch = 0.6f;
				audio_player.volume = 0.8f;
				Camera.main.SendMessage("play_gear_up");
			}

			audio_player.pitch = Mathf.Lerp (audio_player.pitch, pitch_threshold, 0.03f);
		}
		
		else if (speed < 100.0f) {

			pitch_threshold = 1.2f;

			if(current_gear != 3) {
				current_gear = 3;
				audio_player.pitch = 0.75f;
				Camera.main.SendMessage("play_gear_up");
			}

			audio_player.pitch = Mathf.Lerp (audio_player.pitch, pitch_threshold, 0.03f);
		}

		else  {

			pitch_threshold = 1.4f;

			if(current_gear != 4) {
				current_gear = 4;
				audio_player.pitch = 1.0f;
				Camera.main.SendMessage("play_gear_up");
			}

			audio_player.pitch = Mathf.Lerp (audio_player.pitch, pitch_threshold, 0.02f);
		}


	}
}
