/*
 * Spawns copies of _New__Enemy ahead of a given position. Temp_Time holds the last spawn time, and
 * a new spawn is allowed only after Next_Anim_Time seconds have passed. Start sets timeScale to
 * zero.
 */
using UnityEngine;

public class Enemy_Manager : MonoBehaviour {

    public GameObject _New__Enemy;
    float Temp_Time, Next_Anim_Time = 3;

	// Use this for initialization
	void Start () {
        Temp_Time = Time.time;
        Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
 
	}



    public void New_Enemy(Vector3 enim_position)
    {
        print("new enemy should come");
        // x runs from 0 to 19 because the integer Range excludes its maximum, and it shifts the
        // spawn sideways.
        int x = Random.Range(0, 20);
       // For example, with Temp_Time 10 the call spawns only once Time.time passes 13, and the
       // spawn then resets the timer.
       if (Time.time> Temp_Time+ Next_Anim_Time )
       {
       
            Instantiate(_New__Enemy, new Vector3(enim_position.x+x, enim_position.y, enim_position.z+150), Quaternion.identity);
            Temp_Time = Time.time;
       }

    }
    public void Send_New_Enemy(Vector3 enim_position)
    {
        print("new enemy should come");
        int x = Random.Range(0, 20);
        if (Time.time > Temp_Time + Next_Anim_Time)
        {

            // Works the same way as New_Enemy, but spawns 200 units ahead instead of 150.
            Instantiate(_New__Enemy, new Vector3(enim_position.x + x, enim_position.y, enim_position.z + 200), Quaternion.identity);
            Temp_Time = Time.time;
        }

    }

}
