/*
 * A fired rocket flies at 150 units per second toward a fixed point 150 units ahead of where the
 * player was when it spawned. It removes itself on arrival, after 1.5 s, or on hitting an AI car,
 * which it tells to play its animations. The static rocket_exist flag, which the player's missile
 * cooldown reads, is true from Start until one of those ends.
 */
using UnityEngine;
using System.Collections;

public class rocket : MonoBehaviour {

	public static bool rocket_exist;		//is rocket Active
	
	private Transform player_trans;			//transform of player
	private Vector3 target;
	
	private bool flag_time_up;
	
	void Awake(){
	
		player_trans = GameObject.FindGameObjectWithTag("Player").transform;
		target = new Vector3(player_trans.position.x, player_trans.position.y, player_trans.position.z+150f);
	}
	
	void Start () {
		
		rocket_exist = true;
		transform.eulerAngles = new Vector3(90f, 0f, 0f);
		StartCoroutine("count_time");
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.position = Vector3.MoveTowards(transform.position, target, 150f * Time.deltaTime);
	
		if(transform.position == target)
		{
			rocket_exist = false;
			Destroy(gameObject);
		}
		if(flag_time_up)
		{
			rocket_exist = false;
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("AI_car"))
		{
			InGameGUI.car_destroyed++;
			rocket_exist = false;
			other.gameObject.SendMessage("try_animations",other.gameObject.transform.position);
			Camera.main.SendMessage("play_explosion_sound");
			Destroy(gameObject);
		}
	}
	
	IEnumerator count_time()
	{
		yield return new WaitForSeconds(1.5f);
		flag_time_up = true;
	}
}
