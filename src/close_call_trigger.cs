/*
 * Scores near misses with AI cars while the player is fast and, on a trigger with skid_handler
 * set, shows skid marks while the player brakes. OnTriggerEnter starts or extends a combo kept in
 * the static score and flag_combo, adds the combo value to the player's total_score and spawns a
 * floating "+score" text. Update ends the combo once speed falls to the threshold. All speed,
 * brake and score state is read from and written to the player_controls found by the Player tag in
 * Start.
 */
using UnityEngine;

public class close_call_trigger : MonoBehaviour
{
    public static bool flag_combo = false;
    public bool skid_handler;
    public static int score;
    public GameObject left_skidmark;
    public GameObject right_skidmark;
    public Transform instantiate_pt;
    public GameObject text_prefab;
    /// <summary>
    /// Cap on one miss's points. Once score reaches it, later misses in the combo keep adding that
    /// value but no longer raise close_calls; with 300, misses give 100, 200, 300, 300.
    /// </summary>
    public int max_score_threhold;

    private float speed_threhold = 35;
    private player_controls player_script;
    /// <summary>
    /// Counts this instance's misses in the current combo and is copied into show_close_calls for
    /// display.
    /// </summary>
    private int temp_close_calls;
    bool flag_skidmarks;
    void Start()
    {
        player_script = GameObject.FindGameObjectWithTag("Player").GetComponent<player_controls>();
        // score and flag_combo are static, so they are shared by every trigger and reset here each
        // run.
        flag_combo = false;
        score = 0;
        // Starting true lets the first Update without braking hide both skid marks.
        flag_skidmarks = true;
    }

    void Update()
    {
        if (flag_combo == true)
        {
            // Dropping to 35 or below ends the combo, so the next near miss starts again at 100.
            if (player_script.player_speed <= speed_threhold)
            {
                flag_combo = false;
                player_script.show_close_calls = 0;
            }
        }
        if (skid_handler == true)
        {
            if (player_script.brake_skidmarks == true)
            {
                // Edge-triggered, so skid marks and the brake sound start once per brake press,
                // not every frame.
                if (flag_skidmarks != true)
                {
                    left_skidmark.SetActive(true);
                    right_skidmark.SetActive(true);
                    flag_skidmarks = true;
                    Camera.main.SendMessage("play_brake_sound");
                }
            }
            else
            {
                if (flag_skidmarks == true)
                {
                    flag_skidmarks = false;
                    left_skidmark.SetActive(false);
                    right_skidmark.SetActive(false);
                }
            }
        }
    }
    void OnTriggerEnter (Collider other)
    {
        if(other.CompareTag("AI_car") == true)
        {
            // At exactly 35 a miss still scores, but the next Update ends the combo because that
            // check uses <=.
            if (player_script.player_speed >= speed_threhold)
            {
                GameObject score_text;
                score_text = Instantiate(text_prefab, instantiate_pt.position, Quaternion.identity);
                TextMesh temp_text = score_text.GetComponent<TextMesh>();
                // Combo points rise 100, 200, 300…, giving 600 total for three misses.
                if (flag_combo == false)
                {
                    flag_combo = true;

                    score = 100;
                    player_script.close_calls++;
                    temp_close_calls = 1;
                    player_script.show_close_calls = temp_close_calls;
                }
                else if (score < max_score_threhold)
                {
                    score = score + 100;
                    player_script.close_calls++;
                    temp_close_calls = temp_close_calls + 1;
                    player_script.show_close_calls = temp_close_calls;
                }
                player_script.total_score = player_script.total_score + score;
                temp_text.text = "+" + score;
                // Parenting keeps the popup text moving with this trigger.
                score_text.transform.parent = gameObject.transform;
                Camera.main.SendMessage("play_close_call_sound");
            }
            // Runs on any AI car contact, whatever the speed.
            if (GameController.Instance.soundController != null)
            {
                GameController.Instance.soundController.bikeerResponse();
            }            
        }
    }
}
