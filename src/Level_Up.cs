using UnityEngine;

/// <summary>
/// Unlocks progress after a race. Start only reads values for logging.
/// </summary>
public class Level_Up : MonoBehaviour {

    int Level_Is;
    int Prefs_Is;

	// Use this for initialization
	void Start () {
       Level_Is =  GameController.Instance.SelectedLevel;

       Prefs_Is = PlayerPrefs.GetInt("open_level");
       print("Level is :" + Level_Is + "Pref is: " + Prefs_Is);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Unlock_The_Level()
    {
        // Which stage opens next is decided by GameController, not by the values read in Start.
        GameController.Instance.UnlockNextStage();
    }
}
