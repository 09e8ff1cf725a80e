/*
 * Handles the exit dialog's buttons. Yes quits the application, No hides the exit panel and
 * returns to the main menu, and the remaining buttons open store pages in the device browser or
 * store app through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitUIController : MonoBehaviour {
    GameObject ads_obj;

	public GameObject mainMenu;
	public GameObject exitMenu;

	void Awake() {
        // The lookup uses a tag, so it finds nothing unless a scene object carries the ad_manager
        // tag.
        ads_obj = GameObject.FindGameObjectWithTag("ad_manager");
	}

	void OnEnable () {
        
    }

	public void YesPressed () { 
		// Application.Quit does nothing inside the Unity editor.
		Application.Quit ();
	}

	public void NoPressed () { 
		// The main menu is shown before the exit panel is hidden, so at no point are both panels
		// off.
		mainMenu.SetActive (true);
		exitMenu.SetActive (false);
	}

	public void MoreGamesPressed () { 
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Zennetor+Technology+Group");

    }

	public void RateUsPressed () { 
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.elvorio.simplerally.free");
	}

    public void Game1Pressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.gunners.battelfield.freegames");
    }


    public void Game2Pressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.army.convoy.ambush.attack");
    }


    public void Game3Pressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.tank.war.revolution3d");
    }
   
   

}
