/*
 * Runs a level-select screen: twenty level buttons each open a cash panel that shows an entry fee
 * and a winning amount of twice that fee. Each level click also picks a random opponent name and
 * face, stores the chosen level in a static field, and passes the fee to the game controller.
 * Clicks from every button go through one handler, which is registered in OnEnable, removed in
 * OnDisable, and tells buttons apart by GameObject name. Pressing Play takes the fee from the
 * balance saved in PlayerPrefs under "user_cash" and loads the bike selection scene, or shows a
 * no-cash panel if the balance would drop below zero.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Every button and panel field is expected to be assigned in the inspector, because MyClick reads
/// the name of each one on every click.
/// </summary>
public class Level_Sellection : MonoBehaviour
{
    public GameObject Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, Cash_Panel, Back, Play, Back_To_Main_Menu, No_Cash_Panel, Back_To_Cash_Panel, Congratulations_Panel, Congrat_Back;
    /// <summary>
    /// Level buttons 11 to 20; they have no entry fees of their own, and MyClick gives them the
    /// fees of levels 6 to 10.
    /// </summary>
    public GameObject Level_11, Level_12, level_13, Level_14, Level_15, Level_16, Level_17, Level_18, level_19, Level_20;
    public GameObject New_Back, Main_panel, New_Panel, Next;
    /// <summary>
    /// Static, so the chosen level number (1 to 20) outlives this component and can still be read
    /// after Calculate_Cash changes the scene.
    /// </summary>
    public static int Sellected_Level;
    /// <summary>
    /// Current_Cash mirrors the saved balance; the ten Entry_Cash values are the inspector-set fees
    /// for levels 1 to 10.
    /// </summary>
    public int Current_Cash, Entry_Cash_Level1, Entry_Cash_Level2, Entry_Cash_Level3, Entry_Cash_Level4, Entry_Cash_Level5, Entry_Cash_Level6,
    Entry_Cash_Level7, Entry_Cash_Level8, Entry_Cash_Level9, Entry_Cash_Level10;
    /// <summary>
    /// Fee of the level clicked last, which Calculate_Cash subtracts; until a level is clicked it
    /// holds whatever value the inspector gave it.
    /// </summary>
    public int Sellected_Level_Cash;

    /// <summary>
    /// Show_Entry_Cash and Show_Total_Cash both receive the fee, and Show_Winning_Cash receives
    /// twice the fee.
    /// </summary>
    public UILabel Cash_Show, Show_Entry_Cash, Show_Total_Cash, Show_Winning_Cash;
    public UILabel Enemy;
    /// <summary>
    /// Twenty opponent names. Index i pairs with Faces[i], and Change_Name draws an index from 0 to
    /// 19, so both arrays need at least twenty entries.
    /// </summary>
    public string[] Names = new string[] { "JOHN", "MICK", "JAMES", "DAVID", "PAUL", "JEFF", "MARK", "KEVIN", "JASON", "EDWARD", "MIA", "LEO", "HARRY", "ISAAC", "FINLEY", "THEO", "TOBY", "LUCA", "KAI", "SETH" };
    /// <summary>
    /// One face object per name. Change_Name shows the face at Rand_Val, and the Back branch or a
    /// successful payment hides it.
    /// </summary>
    public GameObject[] Faces = new GameObject[20];
    /// <summary>
    /// Index of the current opponent, shared by Change_Name, the Back branch and Calculate_Cash; it
    /// is 0 until the first level click.
    /// </summary>
    public int Rand_Val;
    bool Start_For;

    /// <summary>
    /// Reads the saved balance once when the component starts; PlayerPrefs.GetInt returns 0 if
    /// "user_cash" has never been saved.
    /// </summary>
    void Start()
    {
        // Sets the time scale back to 1, so anything time-scaled runs at normal speed on this
        // screen whatever value it had before.
        Time.timeScale = 1;
        Current_Cash = PlayerPrefs.GetInt("user_cash");
        Cash_Show.text = "" + Current_Cash;
    }

    /// <summary>
    /// Adds MyClick as the click handler of all 27 buttons. OnDisable removes the same set, so
    /// turning this component off and on leaves each button with a single subscription.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(Level1).onClick += MyClick;
        UIEventListener.Get(Level2).onClick += MyClick;
        UIEventListener.Get(Level3).onClick += MyClick;
        UIEventListener.Get(Level4).onClick += MyClick;
        UIEventListener.Get(Level5).onClick += MyClick;
        UIEventListener.Get(Level6).onClick += MyClick;
        UIEventListener.Get(Level7).onClick += MyClick;
        UIEventListener.Get(Level8).onClick += MyClick;
        UIEventListener.Get(Level9).onClick += MyClick;
        UIEventListener.Get(Level10).onClick += MyClick;
        UIEventListener.Get(Level_11).onClick += MyClick;
        UIEventListener.Get(Level_12).onClick += MyClick;
        UIEventListener.Get(level_13).onClick += MyClick;
        UIEventListener.Get(Level_14).onClick += MyClick;
        UIEventListener.Get(Level_15).onClick += MyClick;
        UIEventListener.Get(Level_16).onClick += MyClick;
        UIEventListener.Get(Level_17).onClick += MyClick;
        UIEventListener.Get(Level_18).onClick += MyClick;
        UIEventListener.Get(level_19).onClick += MyClick;
        UIEventListener.Get(Level_20).onClick += MyClick;
        UIEventListener.Get(Next).onClick += MyClick;
        UIEventListener.Get(Back).onClick += MyClick;
        UIEventListener.Get(Play).onClick += MyClick;
        UIEventListener.Get(Back_To_Main_Menu).onClick += MyClick;
        UIEventListener.Get(Back_To_Cash_Panel).onClick += MyClick;
        UIEventListener.Get(Congrat_Back).onClick += MyClick;
        UIEventListener.Get(New_Back).onClick += MyClick;
    }

    /// <summary>
    /// Mirrors OnEnable exactly. Any button added there must also be removed here, or each
    /// re-enable adds another copy of the handler.
    /// </summary>
    void OnDisable()
    {
        UIEventListener.Get(Level1).onClick -= MyClick;
        UIEventListener.Get(Level2).onClick -= MyClick;
        UIEventListener.Get(Level3).onClick -= MyClick;
        UIEventListener.Get(Level4).onClick -= MyClick;
        UIEventListener.Get(Level5).onClick -= MyClick;
        UIEventListener.Get(Level6).onClick -= MyClick;
        UIEventListener.Get(Level7).onClick -= MyClick;
        UIEventListener.Get(Level8).onClick -= MyClick;
        UIEventListener.Get(Level9).onClick -= MyClick;
        UIEventListener.Get(Level10).onClick -= MyClick;
        UIEventListener.Get(Level_11).onClick -= MyClick;
        UIEventListener.Get(Level_12).onClick -= MyClick;
        UIEventListener.Get(level_13).onClick -= MyClick;
        UIEventListener.Get(Level_14).onClick -= MyClick;
        UIEventListener.Get(Level_15).onClick -= MyClick;
        UIEventListener.Get(Level_16).onClick -= MyClick;
        UIEventListener.Get(Level_17).onClick -= MyClick;
        UIEventListener.Get(Level_18).onClick -= MyClick;
        UIEventListener.Get(level_19).onClick -= MyClick;
        UIEventListener.Get(Level_20).onClick -= MyClick;
        UIEventListener.Get(Next).onClick -= MyClick;
        UIEventListener.Get(Back).onClick -= MyClick;
        UIEventListener.Get(Play).onClick -= MyClick;
        UIEventListener.Get(Back_To_Main_Menu).onClick -= MyClick;
        UIEventListener.Get(Back_To_Cash_Panel).onClick -= MyClick;
        UIEventListener.Get(Congrat_Back).onClick -= MyClick;
        UIEventListener.Get(New_Back).onClick -= MyClick;
    }

    void Update()
    {

    }

    /// <summary>
    /// Compares the clicked object's name with each button's name. The checks are separate ifs
    /// rather than else-ifs, so if two buttons share a name every matching branch runs in order;
    /// button names need to be unique.
    /// </summary>
    public void MyClick(GameObject btn)
    {
        // Each level branch follows the same steps: store the level number, open the cash panel,
        // show the fee and twice the fee, remember the fee for Play, copy it to the game
        // controller, and pick an opponent.
        if (btn.gameObject.name == Level1.name)
        {
            Sellected_Level = 1;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level1;
            Show_Total_Cash.text = "" + Entry_Cash_Level1;
            // With Entry_Cash_Level1 = 50, the three labels read 50, 50 and 100.
            Show_Winning_Cash.text = "" + Entry_Cash_Level1 * 2;
            Sellected_Level_Cash = Entry_Cash_Level1;
            // Hands the fee to the GameController.Instance singleton, which must exist before any
            // level is clicked.
            GameController.Instance.Game_Cash = Entry_Cash_Level1;
            Change_Name();
        }
        if (btn.gameObject.name == Level2.name)
        {
            Sellected_Level = 2;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level2;
            Show_Total_Cash.text = "" + Entry_Cash_Level2;
            Show_Winning_Cash.text = "" + Entry_Cash_Level2 * 2;
            Sellected_Level_Cash = Entry_Cash_Level2;
            GameController.Instance.Game_Cash = Entry_Cash_Level2;
            Change_Name();

        }
        if (btn.gameObject.name == Level3.name)
        {
            Sellected_Level = 3;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level3;
            Show_Total_Cash.text = "" + Entry_Cash_Level3;
            Show_Winning_Cash.text = "" + Entry_Cash_Level3 * 2;
            Sellected_Level_Cash = Entry_Cash_Level3;
            GameController.Instance.Game_Cash = Entry_Cash_Level3;
            Change_Name();
        }
        if (btn.gameObject.name == Level4.name)
        {
            Sellected_Level = 4;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level4;
            Show_Total_Cash.text = "" + Entry_Cash_Level4;
            Show_Winning_Cash.text = "" + Entry_Cash_Level4 * 2;
            Sellected_Level_Cash = Entry_Cash_Level4;
            GameController.Instance.Game_Cash = Entry_Cash_Level4;
            Change_Name();
        }
        if (btn.gameObject.name == Level5.name)
        {
            Sellected_Level = 5;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level5;
            Show_Total_Cash.text = "" + Entry_Cash_Level5;
            Show_Winning_Cash.text = "" + Entry_Cash_Level5 * 2;
            Sellected_Level_Cash = Entry_Cash_Level5;
            GameController.Instance.Game_Cash = Entry_Cash_Level5;
            Change_Name();
        }
        if (btn.gameObject.name == Level6.name)
        {
            Sellected_Level = 6;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level6;
            Show_Total_Cash.text = "" + Entry_Cash_Level6;
            Show_Winning_Cash.text = "" + Entry_Cash_Level6 * 2;
            Sellected_Level_Cash = Entry_Cash_Level6;
            GameController.Instance.Game_Cash = Entry_Cash_Level6;
            Change_Name();
        }
        if (btn.gameObject.name == Level7.name)
        {
            Sellected_Level = 7;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level7;
            Show_Total_Cash.text = "" + Entry_Cash_Level7;
            Show_Winning_Cash.text = "" + Entry_Cash_Level7 * 2;
            Sellected_Level_Cash = Entry_Cash_Level7;
            GameController.Instance.Game_Cash = Entry_Cash_Level7;
            Change_Name();
        }
        if (btn.gameObject.name == Level8.name)
        {
            Sellected_Level = 8;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level8;
            Show_Total_Cash.text = "" + Entry_Cash_Level8;
            Show_Winning_Cash.text = "" + Entry_Cash_Level8 * 2;
            Sellected_Level_Cash = Entry_Cash_Level8;
            GameController.Instance.Game_Cash = Entry_Cash_Level8;
            Change_Name();
        }
        if (btn.gameObject.name == Level9.name)
        {
            Sellected_Level = 9;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level9;
            Show_Total_Cash.text = "" + Entry_Cash_Level9;
            Show_Winning_Cash.text = "" + Entry_Cash_Level9 * 2;
            Sellected_Level_Cash = Entry_Cash_Level9;
            GameController.Instance.Game_Cash = Entry_Cash_Level9;
            Change_Name();
        }
        if (btn.gameObject.name == Level10.name)
        {
            Sellected_Level = 10;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level10;
            Show_Total_Cash.text = "" + Entry_Cash_Level10;
            Show_Winning_Cash.text = "" + Entry_Cash_Level10 * 2;
            Sellected_Level_Cash = Entry_Cash_Level10;
            GameController.Instance.Game_Cash = Entry_Cash_Level10;
            Change_Name();
        }
        // Levels 11 to 15 reuse the fees of levels 6 to 10 in reverse order: 15 takes fee 6, 14
        // fee 7, 13 fee 8, 12 fee 9 and 11 fee 10.
        if (btn.gameObject.name == Level_15.name)
        {
            Sellected_Level = 15;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level6;
            Show_Total_Cash.text = "" + Entry_Cash_Level6;
            Show_Winning_Cash.text = "" + Entry_Cash_Level6 * 2;
            Sellected_Level_Cash = Entry_Cash_Level6;
            GameController.Instance.Game_Cash = Entry_Cash_Level6;
            Change_Name();
        }
        if (btn.gameObject.name == Level_14.name)
        {
            Sellected_Level = 14;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level7;
            Show_Total_Cash.text = "" + Entry_Cash_Level7;
            Show_Winning_Cash.text = "" + Entry_Cash_Level7 * 2;
            Sellected_Level_Cash = Entry_Cash_Level7;
            GameController.Instance.Game_Cash = Entry_Cash_Level7;
            Change_Name();
        }
        if (btn.gameObject.name == level_13.name)
        {
            Sellected_Level = 13;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level8;
            Show_Total_Cash.text = "" + Entry_Cash_Level8;
            Show_Winning_Cash.text = "" + Entry_Cash_Level8 * 2;
            Sellected_Level_Cash = Entry_Cash_Level8;
            GameController.Instance.Game_Cash = Entry_Cash_Level8;
            Change_Name();
        }
        if (btn.gameObject.name == Level_12.name)
        {
            Sellected_Level = 12;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level9;
            Show_Total_Cash.text = "" + Entry_Cash_Level9;
            Show_Winning_Cash.text = "" + Entry_Cash_Level9 * 2;
            Sellected_Level_Cash = Entry_Cash_Level9;
            GameController.Instance.Game_Cash = Entry_Cash_Level9;
            Change_Name();
        }
        if (btn.gameObject.name == Level_11.name)
        {
            Sellected_Level = 11;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level10;
            Show_Total_Cash.text = "" + Entry_Cash_Level10;
            Show_Winning_Cash.text = "" + Entry_Cash_Level10 * 2;
            Sellected_Level_Cash = Entry_Cash_Level10;
            GameController.Instance.Game_Cash = Entry_Cash_Level10;
            Change_Name();
        }
        // Levels 16 to 20 follow the same pattern: 20 takes fee 6, 19 fee 7, 18 fee 8, 17 fee 9
        // and 16 fee 10.
        if (btn.gameObject.name == Level_20.name)
        {
            Sellected_Level = 20;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level6;
            Show_Total_Cash.text = "" + Entry_Cash_Level6;
            Show_Winning_Cash.text = "" + Entry_Cash_Level6 * 2;
            Sellected_Level_Cash = Entry_Cash_Level6;
            GameController.Instance.Game_Cash = Entry_Cash_Level6;
            Change_Name();
        }
        if (btn.gameObject.name == level_19.name)
        {
            Sellected_Level = 19;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level7;
            Show_Total_Cash.text = "" + Entry_Cash_Level7;
            Show_Winning_Cash.text = "" + Entry_Cash_Level7 * 2;
            Sellected_Level_Cash = Entry_Cash_Level7;
            GameController.Instance.Game_Cash = Entry_Cash_Level7;
            Change_Name();
        }
        if (btn.gameObject.name == Level_18.name)
        {
            Sellected_Level = 18;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level8;
            Show_Total_Cash.text = "" + Entry_Cash_Level8;
            Show_Winning_Cash.text = "" + Entry_Cash_Level8 * 2;
            Sellected_Level_Cash = Entry_Cash_Level8;
            GameController.Instance.Game_Cash = Entry_Cash_Level8;
            Change_Name();
        }
        if (btn.gameObject.name == Level_17.name)
        {
            Sellected_Level = 17;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level9;
            Show_Total_Cash.text = "" + Entry_Cash_Level9;
            Show_Winning_Cash.text = "" + Entry_Cash_Level9 * 2;
            Sellected_Level_Cash = Entry_Cash_Level9;
            GameController.Instance.Game_Cash = Entry_Cash_Level9;
            Change_Name();        
        }
        if (btn.gameObject.name == Level_16.name)
        {
            Sellected_Level = 16;
            Cash_Panel.SetActive(true);
            Show_Entry_Cash.text = "" + Entry_Cash_Level10;
            Show_Total_Cash.text = "" + Entry_Cash_Level10;
            Show_Winning_Cash.text = "" + Entry_Cash_Level10 * 2;
            Sellected_Level_Cash = Entry_Cash_Level10;
            GameController.Instance.Game_Cash = Entry_Cash_Level10;
            Change_Name();
        }
        // Returns from the no-cash panel to the cash panel, with the level, fee and opponent from
        // the last level click still set.
        if (btn.gameObject.name == Back_To_Cash_Panel.name)
        {
            Cash_Panel.SetActive(true);
            No_Cash_Panel.SetActive(false);
        }
        // Closes the cash panel without charging anything and hides the face that Change_Name
        // showed when the panel opened.
        if (btn.gameObject.name == Back.name)
        {
            Cash_Panel.SetActive(false);
            Faces[Rand_Val].SetActive(false);
        }
        // Attempts the payment, then closes the cash panel whatever the outcome, so after a
        // shortfall only the no-cash panel stays open.
        if (btn.gameObject.name == Play.name)
        {
            Calculate_Cash();
            Cash_Panel.SetActive(false);
        }
        // Leaves for LocationScene; the static Sellected_Level keeps its value across the scene
        // change.
        if (btn.gameObject.name == Back_To_Main_Menu.name)
        {
            Application.LoadLevel("LocationScene");
        }

        // Only hides the congratulations panel; nothing in this class opens it.
        if (btn.gameObject.name == Congrat_Back.name)
        {
            Congratulations_Panel.SetActive(false);
        }
        // New_Back and Next do opposite things: Next shows New_Panel and hides Main_panel, and
        // New_Back reverses that.
        if (btn.gameObject.name == New_Back.name)
        {
            New_Panel.SetActive(false);
            Main_panel.SetActive(true);
        }
        if (btn.gameObject.name == Next.name)
        {
            New_Panel.SetActive(true);
            Main_panel.SetActive(false);
        }
    }

    /// <summary>
    /// Picks a random opponent, sets its name on the Enemy label and shows its face.
    /// </summary>
    public void Change_Name()
    {
        // The int overload of Random.Range excludes its upper bound, so Rand_Val runs from 0 to
        // 19, a valid index into both twenty-entry arrays.
        Rand_Val = UnityEngine.Random.Range(0, 20);
        print("Random Val Is: " + Rand_Val);
        Enemy.text = Names[Rand_Val];
        Start_For = true;
        // Faces are turned off only in the Back branch and after a successful payment in
        // Calculate_Cash.
        Faces[Rand_Val].SetActive(true);
    }

    /// <summary>
    /// Charges the selected level's fee against the saved balance, then either moves on to bike
    /// selection or shows the no-cash panel.
    /// </summary>
    public void Calculate_Cash()
    {
        
        // Reads the balance from PlayerPrefs again instead of using the value loaded in Start, so
        // the charge uses whatever is stored at the moment Play is pressed.
        Current_Cash = PlayerPrefs.GetInt("user_cash");
        print("Current Cash Is : " + Current_Cash +"sellectd cash is:" +Sellected_Level_Cash);
        // For example, a balance of 500 and a fee of 200 give 300, which is saved; a balance of
        // 100 and a fee of 200 give -100, which is refused.
        int Remain_Cash = Current_Cash - Sellected_Level_Cash;

        // A result of exactly zero still counts as enough, so a player can spend the whole
        // balance.
        if (Remain_Cash >= 0)
        {
            
            // The reduced balance is written before the scene change, so the next scene reads the
            // new amount from the same key.
            PlayerPrefs.SetInt("user_cash", Remain_Cash);           
            Cash_Show.text = "" + PlayerPrefs.GetInt("user_cash");
            Application.LoadLevel("BikeSelection");
            // Runs after the LoadLevel call returns and hides the current opponent's face.
            Faces[Rand_Val].SetActive(false);
        }
        else
        {
            // The saved balance is left untouched; Back_To_Cash_Panel leads back to the cash panel
            // from here.
            No_Cash_Panel.SetActive(true);
        }

       
    }

}
