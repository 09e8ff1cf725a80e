using UnityEngine;
using System.Collections;

/// <summary>
/// Plays one-shot effect sounds on this object's AudioSource and eases the time scale back to 1
/// after an explosion.
/// </summary>
public class play_audio : MonoBehaviour {

	public Transform explosion_pos;
	public GameObject destroy_explosion;

	public AudioClip brake_sound, horn_sound, crash_sound, accident_sound, close_call_sound,  missile_fire, missile_no_avail;
	public AudioClip car_explosion;
	public AudioClip gear_up, gear_down;

	private Transform player;
	private bool flag_restore_time;

	public float speed_frames = 0.5f;

	// Use this for initialization
	void Start () {
	
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (flag_restore_time) {
			// Adds 0.5 per scaled second. MoveTowards lands exactly on 1, so the equality check
			// ends the recovery. If timeScale is 0, deltaTime is 0 and nothing moves.
			Time.timeScale = Mathf.MoveTowards(Time.timeScale, 1.0f, 0.5f * Time.deltaTime);

			if(Time.timeScale == 1.0f) {
				flag_restore_time = false;
			}
		}

	}

	public void play_brake_sound() {
		// PlayOneShot layers overlapping sounds instead of cutting the current one off. The second
		// argument scales volume from 0 to 1.
		gameObject.GetComponent<AudioSource>().PlayOneShot(brake_sound, 1.0f);
	}

	public void play_horn_sound() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(horn_sound, 1.0f);
	}

	public void play_crash_sound() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(crash_sound, 1.0f);
	}

	public void play_accident_sound() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(accident_sound);
	}

	public void play_close_call_sound() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(close_call_sound, 0.30f);
	}

	public void play_missile_fire_sound() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(missile_fire, 0.60f);
	}

	public void play_missile_no_avail() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(missile_no_avail, 0.60f);
	}

	public void play_explosion_sound() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(car_explosion, 1.0f);
	}

	public void play_gear_up() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(gear_up, 0.2f);
	}

	public void play_gear_down() {
		gameObject.GetComponent<AudioSource>().PlayOneShot(gear_down, 0.5f);
	}

	public void make_explosion(Vector3 car_pos) {

		Instantiate(destroy_explosion, car_pos, Quaternion.identity);
		// Only starts the recovery in Update. This call does not change the time scale itself.
		flag_restore_time = true;
	}

		IEnumerator make_normal() {

		yield return new WaitForSeconds (0.2f);
		flag_restore_time = true;
	}
}
