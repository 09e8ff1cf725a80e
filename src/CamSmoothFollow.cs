/*
 * Keeps a camera tracking the object tagged "Player". LateUpdate eases x toward the player, clamps
 * it, and holds z a set distance behind. Update shortens or lengthens that distance depending on
 * the nitro flag. The Nitro coroutine sets that flag for three seconds. Once game_ended is called,
 * tracking stops and the camera glides 80 units forward along z at the given speed.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CamSmoothFollow : MonoBehaviour
{
	private Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float Nitro_Distance = 4.2f;
	public float targetHeightRatio = 0.5f;
	public float X_damping = 3;
	private bool player_destroyed;
	private float target_z;
	private float final_speed;
	public bool Nitro_Press = false;
	private float Temp_Time;
	private float Next_Time = 0.1f;
	
	public virtual void Start()
	{
	     // Start must run before LateUpdate. It throws if no object carries the "Player" tag.
	     target = GameObject.FindGameObjectWithTag("Player").transform;
		 player_destroyed = false;
		 Temp_Time = Time.time;
	}
	
	public virtual void LateUpdate()
	{
		if(!player_destroyed){
		
		if (!target)
			return;

		float proper_distance = transform.position.x;
		float target_distance = target.position.x;

		// With X_damping 3 and deltaTime 0.02, the factor is 0.06, so camera x 30 chasing target
		// 40 becomes 30.6.
		proper_distance = Mathf.Lerp(proper_distance,target_distance,X_damping*Time.deltaTime);

		// The x value is clamped to the range 26.03 to 33.76.
		if ( proper_distance < 26.03f)
			proper_distance = 26.03f;
		
		if ( proper_distance > 33.76f)
			proper_distance = 33.76f;
		Vector3 temp = transform.position;
		temp.x = proper_distance;
		transform.position = temp;
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = new Vector3(transform.position.x,height,target.position.z);
		// Subtracting forward leaves z at target z minus distance.
		transform.position -= Vector3.forward * distance ;

		
		// Set the height of the camera
		Vector3 temp1 = transform.position;
		temp1.y =height;
		transform.position = temp1;
		}
		else{
		// MoveTowards stops exactly at target_z without overshooting.
		float new_pos = Mathf.MoveTowards(transform.position.z, target_z, final_speed *Time.deltaTime);
		Vector3 temp = transform.position;
		temp.z = new_pos;
		transform.position = temp;
		}
	}
	
	public virtual void Update(){
	if (Nitro_Press){
		print("in nitro");
		// Distance eases toward 8 at 1.35 units per second during nitro, and otherwise toward 6 at
		// 1.25.
		distance = Mathf.MoveTowards(distance,8,1.35f * Time.deltaTime);
		}
	else
		distance = Mathf.MoveTowards(distance,6,1.25f * Time.deltaTime);
		}
	
	public virtual void game_ended(float speed){
		player_destroyed = true;
		final_speed = speed;
		target_z = transform.position.z + 80;
	}
	
	/// <summary>
	/// Start this with StartCoroutine so the wait runs.
	/// </summary>
	public virtual IEnumerator Nitro(){
		Nitro_Press = true;
		yield return new WaitForSeconds(3f);
		print("After yield");
		Nitro_Press = false;

	}
}
