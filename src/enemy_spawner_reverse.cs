/*
 * Places small bursts of pooled traffic cars ahead of the player. Start caches each car's car_AI
 * in an array parallel to enemies; make_cars, run as a coroutine, activates up to three idle cars.
 */
using UnityEngine;
using System.Collections;

public class enemy_spawner_reverse : MonoBehaviour {
    public GameObject[] enemies;
    private car_AI[] enemy_car_script;
    private Transform player;
    private int rand_gen_enemies;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        enemy_car_script = new car_AI[enemies.Length];
        int i = 0;
        foreach (GameObject enemy in enemies) {
            enemy_car_script[i] = enemies[i].GetComponent<car_AI>();
            i++;
        }
    }
    public IEnumerator make_cars() {
        yield return new WaitForSeconds(1);
        // 1 to 3 cars; lanes start at a random 0 to 3 and step up, wrapping 3 to 0.
        rand_gen_enemies = Random.Range(1, 4);
        int count = 1;
        int rand_lane = Random.Range(0, 4);
        while(count <= rand_gen_enemies) {
            int rand_car = Random.Range(0, enemies.Length);
            // An active car is skipped yet the attempt still counts, so a burst may place fewer
            // cars.
            if(!enemy_car_script[rand_car].is_active) {
                enemies[rand_car].transform.position = new Vector3 (rand_lane * 3.75f + 24.5f, 0.9f, player.position.z + Random.Range(80f, 90f));
                enemy_car_script[rand_car].make_enable(rand_lane);
            }
            rand_lane++;
            rand_lane %= 4;
            count++;
        }
    }
}
