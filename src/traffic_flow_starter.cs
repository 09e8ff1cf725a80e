/*
 * When enabled, turns on the reverse traffic spawner if the game controller reports mode 2.
 */
using UnityEngine;

public class traffic_flow_starter : MonoBehaviour {
    public enemy_spawner_reverse com1;
    public enemy_spawner_controller com2;
    private void OnEnable()
    {
        if (Singleton<GameController>.Instance.GetGameMode () == 2)
        {
            com1.enabled = true;
        }
    }
    // Use this for initialization
    void Start () {
		
	}
}
