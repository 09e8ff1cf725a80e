/*
 * Keeps a looping run of path segments: each new trigger number passed to make_next_path flags
 * work, and the next Update moves the following segment in paths ahead of the current one and may
 * switch day or night on the main camera.
 */
using UnityEngine;

public class path_manager : MonoBehaviour {

    public GameObject[] paths;
    public Transform[] next_path;
    public GameObject bridge;
    int path_selected;
    bool flag_working = false;
    [HideInInspector]
    public int block_used;
	[HideInInspector]
	public int for_bridge;
    bool is_day;
    int previouspath;
    int next_path_no;
	int last_trigger_no = -1;

    void Start()
    {
        is_day = true;
		for_bridge = 1;
    }
    void Update()
    {
        if (!flag_working)
        {
            return;
        }
        if (flag_working)
        {
            next_path_no = path_selected + 1;

            // After the last segment the index wraps to 0.
            if (path_selected >= paths.Length - 1)
            {
                next_path_no = 0;
            }
            paths[next_path_no].transform.position = new Vector3(30f, 0f, next_path[path_selected].position.z - 5f);
            path_selected = next_path_no;
            flag_working = false;
            if (block_used == -1)
            {
                is_day = true; Camera.main.SendMessage("day");
            }
            else if (block_used >= 10)
            {
                // Resetting to -12 means eleven more calls bring it back to -1, which restores
                // day.
                is_day = false; block_used = -12;

                Camera.main.SendMessage("night");
            }
        }
    }

	void make_next_path(int called_on)
	{
		// A repeated trigger number is ignored, so one trigger advances the path only once.
		if(called_on==last_trigger_no)
		{
			print ("that is why i am returning ");
			return;
		}
		last_trigger_no = called_on;
		flag_working = true;
		block_used++;
		for_bridge++;
		// The bridge shows for counts 10–12, 20–22, and so on.
		if (for_bridge%10 <3 && for_bridge > 9)
		{
			if(bridge!=null)
			{
				bridge.SetActive(true);
			}
		}
		else{
			if(bridge!=null)
			{
				bridge.SetActive(false);
			}
			
		}
		
	}
}
