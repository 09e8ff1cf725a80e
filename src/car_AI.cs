/*
 * Drives one pooled traffic car forward while it is active, and parks it at its start position
 * once it falls too far from the player. Otherwise each frame runs one of three modes: crash
 * wobble after give_me_path, a sideways glide between lanes, or cruising that slows behind a car
 * on layer 9 and now and then tries a lane change. A spawner places the car and calls make_enable;
 * make_disable returns it to the pool. Lane centres sit at x = lane * 3.75 + 24.5.
 */
using UnityEngine;
using UnityEngine.UI;
  
public class car_AI : MonoBehaviour {
    public bool cant_change_lane = false;
    private float disable_distance = 30;
    /// <summary>
    /// Bit 9 only, so every raycast here sees just objects on layer 9.
    /// </summary>
    private int layerMask = (1 << 9);
    [HideInInspector]
    public bool is_active = false;
    private Transform player;
    private float distance;
    private float speed;
    /// <summary>
    /// Cruising speed from make_enable; normal driving eases back to it after any slowdown.
    /// </summary>
    private float last_speed;
    private int mine_lane_no;
    /// <summary>
    /// Frames spent blocked by a car ahead; reset to -20 after each roll, so the next roll waits 50
    /// blocked frames.
    /// </summary>
    private int counter = 0;
    private bool flag_changing_lane = false;
    private float change_lane_pos_x = 0;
    /// <summary>
    /// Same on an open road: reset to -40, so rolls come 140 frames apart.
    /// </summary>
    private int joy_counter = 0;
    private bool change_restricted = false;
    private Vector3 intial_pos;
    private bool collided = false;
    private BoxCollider collider;
    private bool flag_changing_left = false;
    private GameObject child;
    private MeshRenderer child_mesh;
    private float timer = 0;
    private float WaitTime = 0.2f;
    private float ResetPoint;
    [HideInInspector]
    public float y_angle = 0;
    public Transform cam_explosion_pos;
    private bool flag_destroy_animation = false;
    private Vector3 target;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        is_active = false;
        // In game mode 2 the car never rolls for a lane change.
        if (main_menu.game_mode == 2) {
            change_restricted = true;
        }
        intial_pos = gameObject.transform.position;
        collider = gameObject.GetComponent<BoxCollider>();
        child = gameObject.transform.GetChild(0).gameObject;
        child_mesh = child.GetComponent<MeshRenderer>();
        if (child_mesh == null) {
            child_mesh = child.GetComponentInChildren<MeshRenderer>();
        }
        // Blink cycle for a crashed car: hidden until 0.2 s, shown until 0.4 s, then the timer
        // restarts.
        ResetPoint = WaitTime * 2;
    }
	
	// Update is called once per frame
	void Update () {
        if (!is_active) {
            return;
        }
        transform.Translate(0, 0, speed * Time.deltaTime);
        if (player == null) {
            return;
        }
        // Positive when the player is ahead. Example: player at z 100 and car at z 65 gives 35,
        // above 30, so the car is parked; a car more than 150 ahead is parked too.
        distance = player.position.z - transform.position.z;
        if (distance > disable_distance) {
            make_disable();
        }
        else if (distance < -150) {
            make_disable();
        }
        // Set by try_animations and checked before the time-scale test below, since try_animations
        // itself drops timeScale to 0.4.
        if (flag_destroy_animation) {
            make_disable();
            Camera.main.SendMessage ("make_explosion", target);
            return;
        }
        // While time is slowed, only the forward move above runs.
        if (Time.timeScale < 1) {
            return;
        }
        // Crash state: the car blinks, coasts toward a crawl and is parked once the player is 10
        // ahead.
        if(collided) {
            timer += Time.deltaTime;
            if (timer < WaitTime) {

                child_mesh.enabled = false;
            }
            if (timer > WaitTime) {
                child_mesh.enabled = true;
            }
            if (timer > ResetPoint) {
                timer = 0;
            }
            // Closes 4% of the gap each frame; under 3 the body turns kinematic.
            speed = Mathf.Lerp(speed, 0.2f, 0.04f);
            if (speed < 3) {
                GetComponent<Rigidbody>().isKinematic = true;
            }
            if (distance > 10) {
                make_disable();
            }
            return;
        }
        if (flag_changing_lane) {
            speed = Mathf.Lerp(speed, 15, 0.15f);
            // MoveTowards lands exactly on the target, so this exact test does end the change; at
            // 0.03 per frame a 3.75 shift takes 125 frames.
            if (transform.position.x != change_lane_pos_x) {
                if (flag_changing_left)
                    child.transform.eulerAngles = new Vector3(transform.eulerAngles.y, -3, 0.1f);
                else
                    child.transform.eulerAngles = new Vector3(transform.eulerAngles.y, 3, 0.1f);
                transform.position = new Vector3(
                    Mathf.MoveTowards(transform.position.x, change_lane_pos_x, 0.03f), transform.position.y, transform.position.z);
            }
            else {
                flag_changing_lane = false;
                child.transform.eulerAngles = new Vector3(0, 0, 0f);
            }
        }
        else {
            RaycastHit hit;
            // Looks 15 ahead for a car on layer 9; a hit slows this car toward 3.
            if(Physics.Raycast(transform.position, transform.TransformDirection (Vector3.forward), out hit, 15, layerMask)) {
                speed = Mathf.Lerp(speed, 3, 0.15f);
                counter++;
                if(counter >= 30 && !change_restricted) {
                    counter = -20;
                    // Integer range 1 to 9, so about one roll in nine attempts a change.
                    int chance = Random.Range(1, 10);
                    if (chance == 5 && !cant_change_lane) {
                        check_lane_change();
                    }
                }
            }
            else {
                
                joy_counter++;
                if(joy_counter >= 100 && !change_restricted) {
                    // 1 to 59, so one roll in 59.
                    int chance = Random.Range(1, 60);
                    joy_counter = -40;
                    if (chance == 30 && !cant_change_lane) {
                        check_lane_change();
                    }
                }
                speed = Mathf.Lerp(speed, last_speed, 0.15f);
            }
        }
    }

    /// <summary>
    /// The caller must already have placed the car in lane lane_is; speed is a random float from 5
    /// to 22.
    /// </summary>
    public void make_enable(int lane_is) {
        GetComponent<Rigidbody>().isKinematic = false;
        is_active = true;
        speed = Random.Range(5f, 22f);
        last_speed = speed;
        mine_lane_no = lane_is;
    }
    /// <summary>
    /// Parks the car at its start position with physics off and collider, mesh and crash flags
    /// reset, ready for make_enable.
    /// </summary>
    public void make_disable() {
        is_active = false;
        GetComponent<Rigidbody>().isKinematic = true;
        transform.eulerAngles = new Vector3(0, 0, 0);
        transform.position = intial_pos;
        child_mesh.enabled = true;
        collider.enabled = true;
        collided = false;
        child.transform.eulerAngles = new Vector3(0, 0, 0f);
        flag_destroy_animation = false;
    }
    /// <summary>
    /// Lanes 0 and 1 try to move right, others left. A move needs nothing on layer 9 within 6.5 to
    /// that side, and the target lane centre clear 30 ahead and 20 behind at this z.
    /// </summary>
    public void check_lane_change() {
        RaycastHit hit;
        if (mine_lane_no == 0 || mine_lane_no == 1) {
            if (!Physics.Raycast(transform.position, transform.TransformDirection(Vector3.right), out hit, 6.5f, layerMask)) {
                // Example: from lane 1 the rays start at x = 2 * 3.75 + 24.5 = 32.
                if(!Physics.Raycast (new Vector3 ((mine_lane_no + 1) * 3.75f + 24.5f, transform.position.y, transform.position.z),
                    transform.TransformDirection (Vector3.forward), 
                    out hit, 30, layerMask)) {
                    if(!Physics.Raycast (new Vector3 ((mine_lane_no + 1) * 3.75f + 24.5f, transform.position.y, transform.position.z),
                    transform.TransformDirection (Vector3.back), 
                    out hit, 20, layerMask)) {
                        flag_changing_lane = true;
                        mine_lane_no++;
                        change_lane_pos_x = mine_lane_no * 3.75f + 24.5f;
                        flag_changing_left = false;
                    }
                }
            }
        } else {
            if (!Physics.Raycast(transform.position, transform.TransformDirection(Vector3.left), out hit, 6.5f, layerMask)) {
                if(!Physics.Raycast (new Vector3 ((mine_lane_no - 1) * 3.75f + 24.5f, transform.position.y, transform.position.z),
                    transform.TransformDirection (Vector3.forward), 
                    out hit, 30, layerMask)) {
                    if(!Physics.Raycast (new Vector3 ((mine_lane_no - 1) * 3.75f + 24.5f, transform.position.y, transform.position.z),
                                         transform.TransformDirection (Vector3.back), out hit, 20, layerMask)) {

                        flag_changing_lane = true;
                        mine_lane_no--;
                        change_lane_pos_x = mine_lane_no * 3.75f + 24.5f;
                        flag_changing_left = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// A small random sideways push, collider off against further hits, then Update's collided
    /// branch takes over.
    /// </summary>
    public void give_me_path() {
        int rand = Random.Range(0, 2);
        if (rand == 0) {
            GetComponent<Rigidbody>().AddForce(Vector3.right * 3);
        }
        else {
            GetComponent<Rigidbody>().AddForce(Vector3.left * 3);
        }
        collider.enabled = false;
        collided = true;
    }
    /// <summary>
    /// Touching another AI_car parks this one at once.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        if (col.collider.CompareTag ("AI_car")) {
            make_disable();
        }
    }

    /// <summary>
    /// Queues an explosion at car_pos for the next Update and slows global time to 0.4.
    /// </summary>
    public void try_animations(Vector3 car_pos) {
        flag_destroy_animation = true;
        target = car_pos;
        collider.enabled = false;
        Time.timeScale = 0.4f;
    }
}
