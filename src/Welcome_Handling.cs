/*
 * Shows a welcome note on first launch, when Start_Up_Cash is 0 or unset, and the main menu
 * buttons otherwise. Tapping Tab_TO_Con hides the note, shows the menu and sets Start_Up_Cash to
 * 1, so later launches skip the note.
 */
using UnityEngine;

public class Welcome_Handling : MonoBehaviour
{
    public GameObject Welcome_Note;
    public GameObject Main_Menu_Buttons;
    public GameObject Tab_TO_Con;

    // Use this for initialization
    void Start ()
    {
        UIEventListener.Get(Tab_TO_Con).onClick += MyClick;

        if (PlayerPrefs.GetInt("Start_Up_Cash") == 0)
        {
            Welcome_Note.SetActive(true);
        }
        else
        {
            Main_Menu_Buttons.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Start_Up_Cash") == 0)
        {
            print("amount is zero");
            // Each start before the tap resets user_cash to 1000, not only the very first start.
            PlayerPrefs.SetInt("user_cash", 1000);
        }
        else
        {
            Welcome_Note.SetActive(false);
            Main_Menu_Buttons.SetActive(true);
        }
    }

    void MyClick(GameObject btn)
    {
        if (btn.gameObject.name == Tab_TO_Con.name)
        {
            Welcome_Note.SetActive(false);
            Main_Menu_Buttons.SetActive(true);
            PlayerPrefs.SetInt("Start_Up_Cash", 1);
            print(PlayerPrefs.GetInt("Start_Up_Cash"));
        }
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
