/*
 * Spawns enemy cars from a fixed pool ahead of the player. Start caches each pool car's car_AI
 * script and reads the game mode. make_cars then places inactive cars in consecutive lanes. As the
 * path manager's for_bridge count grows, it raises the car count for later calls.
 */
using UnityEngine;
using System.Collections;

public class enemy_spawner_controller : MonoBehaviour
{

	public GameObject[] enemies;
	/// <summary>
	/// Index-matched with enemies; filled in Start, which must run before make_cars.
	/// </summary>
	private car_AI[] enemy_car_script;

	
	private Transform player;
	private int rand_gen_enemies;

	private bool flag_two_way = false;

	private path_manager manager;

	private int min_cars = 1,max_cars = 2;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		enemy_car_script = new car_AI[enemies.Length];

		manager = GameObject.FindGameObjectWithTag("path_manage").GetComponent<path_manager>();

		int i = 0;
		foreach (GameObject enemy in enemies) {
			enemy_car_script[i] = enemies[i].GetComponent<car_AI> ();
			i++;
		}
		if(GameController.Instance.GetGameMode() == 2) {
			flag_two_way = true;
		}
	}
	
    public IEnumerator make_cars()
    {
        yield return null;
        if (player != null)
        {
            // The integer Random.Range excludes its max, so (1,2) always gives one car, and (1,3)
            // gives one or two.
            rand_gen_enemies = Random.Range(min_cars, max_cars);
            int init_lane = Random.Range(0,4);
            for (int count = 1; count <= rand_gen_enemies; count++)
            {
                int rand_car = Random.Range(0, enemies.Length);
                
                // An already active car is skipped rather than replaced, so fewer cars may spawn.
                if (enemy_car_script[rand_car].is_active == false)
                {
                    //set car spawn point
                    enemies[rand_car].transform.position = new Vector3((init_lane*3.75f) + 24.5f, 0.48f, player.position.z + Random.Range(120f, 140f));
                    // In mode 2, lanes 0 and 1 carry oncoming traffic.
                    if (flag_two_way == true && init_lane < 2)
                    {
                        enemies[rand_car].transform.eulerAngles = new Vector3(0, 180, 0);
                        enemy_car_script[rand_car].y_angle = 180;
                    }
                    else
                    {
                        enemy_car_script[rand_car].y_angle = 0;
                    }
                    enemy_car_script[rand_car].make_enable(init_lane);
                }

                // Lane 3 wraps to 0, so cars from one call never share a lane.
                init_lane += 1;
				
                init_lane %= 4;
				
            }
			// These limits only affect the next call.
			if (manager.for_bridge > 28) {
					max_cars = 3;
					min_cars = 2;
			}else if(manager.for_bridge > 14) {
					max_cars = 3;
			}
        }
    }
}
