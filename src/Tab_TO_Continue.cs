/*
 * Runs the screen between level start and play. On enable it starts the in-game music. Start reads
 * the selected level and the cash, and hooks both tap buttons to MyClick. Each LateUpdate rewrites
 * the distance and win-condition text. A tap moves from the tab panel to the conditions panel.
 * Clicking that panel sets time to normal speed, shows the gameplay GUI and starts the drive
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tab_TO_Continue : MonoBehaviour {


	public GameObject Distance, Tab_To_Cont, In_Game_GUI, Tab_Panel, Conditions_Panel ,
	Tab_Btn,GUI_Buttons , Game_Play_Panel;

	public float Dist;

	public Text Show_Dist, Show_Price, Show_Conditions;

	public int Level_Is;
	public Animation Player_Anim;

    void OnEnable()
    {
        // Music is skipped when the game controller has no sound controller.
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayInGameMusic();
        }
       
    }
	// Use this for initialization
	void Start () {

		Level_Is = Singleton<GameController>.Instance.SelectedLevel;

		UIEventListener.Get(Tab_To_Cont ).onClick += MyClick;
		UIEventListener.Get(Tab_Btn ).onClick += MyClick;

		Show_Price.text = "$"+Singleton<GameController>.Instance.getcashAmount();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void LateUpdate(){

		Dist = Distance.GetComponent<Find_Distance>().Distance_To_Beat_Enim;
		// The distance is shown with a ".m" suffix, so a distance of 250 reads "250.m".
		Show_Dist.text = ""+Dist+".m";


		// Levels 4 and 5 allow only a distance win; a level outside 1 to 20 leaves the conditions
		// text as it was.
		if(Level_Is >= 1 && Level_Is<=3){

			Show_Conditions.text = "Beat with distance or Kill Your Rival.";
		}
		if(Level_Is >= 4 && Level_Is<=5){
			
			Show_Conditions.text = "Only Beat With Distance.";
		}
		if(Level_Is >= 6 && Level_Is<=20){
			
			Show_Conditions.text = "Beat with distance or Kill Your Rival.";
		}
	}



	public void infoPanelClicked(){

        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
           
        }
		Tab_Panel.SetActive( false );
		Conditions_Panel.SetActive( true );


	}


	public void conditionalPanelClicked(){

        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
            Singleton<GameController>.Instance.soundController.bikeEngine();
        }

		Conditions_Panel.SetActive( false );

		Time.timeScale = 1f;

		In_Game_GUI.SetActive( true );
		In_Game_GUI.GetComponent<InGameGUI>().Now_Show = true;
		GUI_Buttons.SetActive( true );
		Game_Play_Panel.SetActive( true );

		Player_Anim.Play("drive_loop");
	}


	public void MyClick(GameObject btn ){
	
		// Matching is by object name, so any clicked object named like the tap button opens the
		// conditions panel.
		if(btn.gameObject.name == Tab_To_Cont.name ){

			Tab_Panel.SetActive( false );
			Conditions_Panel.SetActive( true );
		}



		if(btn.gameObject.name == Tab_Btn.name ){



			

		}
	
	}
}
