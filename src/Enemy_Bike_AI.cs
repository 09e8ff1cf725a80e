using UnityEngine;

/// <summary>
/// Rival biker. Rides forward at up to Enim_Max_Racing_Speed in one of the four lanes, and its
/// sensors tell it when to change lane, slow down or speed up again.
/// </summary>
public class Enemy_Bike_AI : MonoBehaviour {

	public float Enim_Max_Racing_Speed;

	// Set by the side sensors while a car is beside the bike.
	public bool _Car_Is_At_Left;
	public bool _Car_Is_At_Right;

	public float Slow_Down_Time = 2f;

	private float speed;
	private int lane;
	private bool slowed;

	void Start () {
		// Lanes sit at x = lane * 3.75 + 24.5, as for the traffic.
		lane = Mathf.Clamp(Mathf.RoundToInt((transform.position.x - 24.5f) / 3.75f), 0, 3);
	}

	void Update () {
		float target_speed = slowed ? Enim_Max_Racing_Speed * 0.5f : Enim_Max_Racing_Speed;
		speed = Mathf.Lerp(speed, target_speed, 0.02f);
		transform.Translate(Vector3.forward * speed * Time.deltaTime);

		float lane_x = lane * 3.75f + 24.5f;
		transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, lane_x, 4f * Time.deltaTime), transform.position.y, transform.position.z);
	}

	/// <summary>
	/// A car ahead: move one lane to a side that is free, the left one first.
	/// </summary>
	void Lane_Move () {
		if (lane > 0 && !_Car_Is_At_Left)
			lane--;
		else if (lane < 3 && !_Car_Is_At_Right)
			lane++;
	}

	/// <summary>
	/// The player is at its back: ease off for a while.
	/// </summary>
	void SlowDown () {
		slowed = true;
		CancelInvoke("MoveFast");
		Invoke("MoveFast", Slow_Down_Time);
	}

	public void I_Am_Hit_Slow_Down () {
		SlowDown();
	}

	/// <summary>
	/// The player is ahead: back to full speed.
	/// </summary>
	void MoveFast () {
		slowed = false;
		CancelInvoke("MoveFast");
	}
}
