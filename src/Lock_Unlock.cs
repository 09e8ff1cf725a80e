/*
 * Hides the lock markers on a level-select screen according to saved progress. At Start, the
 * integer stored under the PlayerPrefs key "open_level" is read once. For a stored value N between
 * 2 and 20, every object from Unlock_2 up to Unlock_N is deactivated, and higher ones stay as they
 * are in the scene. Values outside that range, including the 0 that GetInt returns when the key
 * was never saved, change nothing, so the scene's initial state is what shows. Nothing is
 * re-evaluated per frame.
 */
using UnityEngine;

public class Lock_Unlock : MonoBehaviour {


	//These Are Codes For Lock//
	
	
	public GameObject Unlock_2;
	public GameObject Unlock_3;
	public GameObject Unlock_4;
	public GameObject Unlock_5;
	public GameObject Unlock_6;
	public GameObject Unlock_7;
	public GameObject Unlock_8;
	public GameObject Unlock_9;
	public GameObject Unlock_10;
	public GameObject Unlock_11;
	public GameObject Unlock_12;
	public GameObject Unlock_13;
	public GameObject Unlock_14;
	public GameObject Unlock_15;
	public GameObject Unlock_16;
	public GameObject Unlock_17;
	public GameObject Unlock_18;
	public GameObject Unlock_19;
	/// <summary>
	/// Deactivated only when the stored value is exactly 20, the highest value any branch handles.
	/// A value above 20 leaves every marker active, this one included.
	/// </summary>
	public GameObject Unlock_20;
	
	
	/// <summary>
	/// Holds the value saved under open_level. It is written only in Start and read only by the
	/// branch chain that follows.
	/// </summary>
	private int Prefs_Level;
	
//############################################################################################################//

	// Use this for initialization
	void Start () {
	
	
	//These Codes Are For Lock Unlock//
	
	Prefs_Level=PlayerPrefs.GetInt("open_level");
	// Exactly one branch runs, and each one repeats the deactivations of all lower levels, so the
	// result is cumulative. Example: a saved value of 5 matches the branch that disables Unlock_2,
	// Unlock_3, Unlock_4 and Unlock_5, while Unlock_6 through Unlock_20 remain active.
	if (Prefs_Level==2)
	{
		// Each referenced object must be assigned in the inspector. An unassigned one makes this
		// call throw, and the rest of Start is skipped.
		Unlock_2.SetActive(false);
	}
	
	else if (Prefs_Level==3) {
	
	// Value 3 repeats Unlock_2 rather than relying on the previous branch, because an else-if
	// chain runs at most one block.
	Unlock_2.SetActive(false);
	Unlock_3.SetActive(false);
	
	}
	
	else if (Prefs_Level==4){
	
	Unlock_2.SetActive(false);
	Unlock_3.SetActive(false);
	Unlock_4.SetActive(false);
	
	}
	
	else if (Prefs_Level==5){
	
	Unlock_2.SetActive(false);
	Unlock_3.SetActive(false);
	Unlock_4.SetActive(false);
	Unlock_5.SetActive(false);
	}
	
	else if (Prefs_Level==6)
	{
		// This class never reactivates a marker, so one hidden here stays hidden for as long as
		// this scene instance lives, unless something else turns it back on.
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
	}
	
	
	else if (Prefs_Level==7)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
	}
	
	else if (Prefs_Level==8)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
	}
	
	
	else if (Prefs_Level==9)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
	}
	
	
	else if (Prefs_Level==10)
	{
		// Value 10 clears Unlock_2 through Unlock_10, which is nine objects, because there is no
		// marker for the first level.
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
	}
	
	
	else if (Prefs_Level==11)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
	}
	
	
	else if (Prefs_Level==12)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
	}
	
	
	else if (Prefs_Level==13)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
	}
	
	
	else if (Prefs_Level==14)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
	}
	
	
	else if (Prefs_Level==15)
	{
		// The pattern continues unchanged from here: the block for value N lists N-1 objects,
		// starting at Unlock_2.
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
		Unlock_15.SetActive(false);
	}
	
	else if (Prefs_Level==16)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
		Unlock_15.SetActive(false);
		Unlock_16.SetActive(false);
	}
	
	
	else if (Prefs_Level==17)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
		Unlock_15.SetActive(false);
		Unlock_16.SetActive(false);
		Unlock_17.SetActive(false);
	}
	
	
	else if (Prefs_Level==18)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
		Unlock_15.SetActive(false);
		Unlock_16.SetActive(false);
		Unlock_17.SetActive(false);
		Unlock_18.SetActive(false);
	}
	
	
	
	else if (Prefs_Level==19)
	{
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
		Unlock_15.SetActive(false);
		Unlock_16.SetActive(false);
		Unlock_17.SetActive(false);
		Unlock_18.SetActive(false);
		Unlock_19.SetActive(false);
	}
	
	
	else if (Prefs_Level==20)
	{
		// Highest handled value, so all nineteen markers from Unlock_2 to Unlock_20 are
		// deactivated. Every block keeps the same line order, so an exception partway through
		// still leaves the earlier markers hidden.
		Unlock_2.SetActive(false);
		Unlock_3.SetActive(false);
		Unlock_4.SetActive(false);
		Unlock_5.SetActive(false);
		Unlock_6.SetActive(false);
		Unlock_7.SetActive(false);
		Unlock_8.SetActive(false);
		Unlock_9.SetActive(false);
		Unlock_10.SetActive(false);
		Unlock_11.SetActive(false);
		Unlock_12.SetActive(false);
		Unlock_13.SetActive(false);
		Unlock_14.SetActive(false);
		Unlock_15.SetActive(false);
		Unlock_16.SetActive(false);
		Unlock_17.SetActive(false);
		Unlock_18.SetActive(false);
		Unlock_19.SetActive(false);
		Unlock_20.SetActive(false);
	}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
