/*
 * Configures the race opponents once, when the scene starts. The selected level number is read
 * from the shared GameController. That level's top speed and distance threshold are then copied
 * from the inspector fields below into the lead enemy's Enemy_Bike_AI and into the Find_Distance
 * component. The three other enemy bikes are then set relative to the lead bike, each one unit
 * slower than the one before. Nothing runs per frame, so changing a level's values after Start has
 * no effect on the current race.
 */
using UnityEngine;

public class Levels_Handling : MonoBehaviour {

	//These Are For Level Selection//
	
	public int Level_Location;

	/// <summary>
	/// Lead opponent. Its Enemy_Bike_AI speed is written per level and then read back as the base
	/// for the other three bikes.
	/// </summary>
	public GameObject Enim_Bike;

	/// <summary>
	/// Must carry a Find_Distance component, which receives the distance threshold chosen for the
	/// level.
	/// </summary>
	public GameObject Distance_Handling;

	public GameObject Enim_Bike2;

	public GameObject Enim_Bike3;

	public GameObject Enim_Bike4;

	//These Are Level-Selection Part Ends Here//
	
	//#################################//
	
	//These Are For Speed Handling//
	
	public float Max_Speed_Level1;
	
	public float Max_Speed_Level2;
	
	public float Max_Speed_Level3;
	
	public float Max_Speed_Level4;
	
	public float Max_Speed_Level5;
	
	public float Max_Speed_Level6;
	
	public float Max_Speed_Level7;
	
	public float Max_Speed_Level8;
	
	public float Max_Speed_Level9;
	
	/// <summary>
	/// Levels 10 through 20 all take their speed from this field, so editing it changes eleven
	/// levels at once.
	/// </summary>
	public float Max_Speed_Level10;
	
//These Are Sppeds Handling Part Ends Here//				
	
	//#################################//
	
	//These Are For Distance Handling//

	public float Max_Dis_To_Beat_lvl1;
	
	public float Max_Dis_To_Beat_lvl2;

	public float Max_Dis_To_Beat_lvl3;
	
	public float Max_Dis_To_Beat_lvl4;

	public float Max_Dis_To_Beat_lvl5;
	
	public float Max_Dis_To_Beat_lvl6;

	public float Max_Dis_To_Beat_lvl7;

	public float Max_Dis_To_Beat_lvl8;

	public float Max_Dis_To_Beat_lvl9;

	public float Max_Dis_To_Beat_lvl10;

	public float Max_Dis_To_Beat_lvl11;
	
	public float Max_Dis_To_Beat_lvl12;
	
	public float Max_Dis_To_Beat_lvl13;
	
	public float Max_Dis_To_Beat_lvl14;
	
	public float Max_Dis_To_Beat_lvl15;

	public float Max_Dis_To_Beat_lvl16;
	
	public float Max_Dis_To_Beat_lvl17;
	
	public float Max_Dis_To_Beat_lvl18;
	
	public float Max_Dis_To_Beat_lvl19;
	
	/// <summary>
	/// Distance threshold applied when the selected level is 20.
	/// </summary>
	public float Max_Dis_To_Beat_lvl120;
	
	
	
//######################################################################################################//	
	
	// Use this for initialization
	void Start () {
	
	// Read once at startup, so a later change to SelectedLevel is not picked up by this component.
	Level_Location=Singleton<GameController>.Instance.SelectedLevel;
	
	// Must follow the assignment above, because the level branch is chosen from Level_Location.
	Set_Enim_Speed();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	/// <summary>
	/// Each level number from 1 to 20 matches exactly one block. Any other value, including 0,
	/// matches none, so no component is touched and the enemies keep whatever speed and distance
	/// they were given in the scene.
	/// </summary>
	void Set_Enim_Speed (){
	
	
	if (Level_Location==1)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level1;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl1;
	
	// Called only after the lead speed is written, because the helper derives the other bikes from
	// that value.
	Rest_Biker_Speed();
	
	}

	if (Level_Location==2)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level2;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl2;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==3)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level3;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl3;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==4)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level4;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl4;
	
	Rest_Biker_Speed();
	}

	if (Level_Location==5)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level5;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl5;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==6)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level6;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl6;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==7)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level7;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl7;
	
	Rest_Biker_Speed();
	}
	
	
	
	
	
	
	if (Level_Location==8)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level8;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl8;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==9)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level9;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl9;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==10)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl10;
	
	Rest_Biker_Speed();
	}
	
	
	// From here on only the distance field differs per level; the speed stays Max_Speed_Level10.
	if (Level_Location==11)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl11;
	
	Rest_Biker_Speed();
	}

	if (Level_Location==12)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl12;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==13)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl13;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==14)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl14;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==15)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl15;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==16)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl16;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==17)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl17;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==18)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl18;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==19)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl19;
	
	Rest_Biker_Speed();
	}
	
	if (Level_Location==20)
	{
	
	Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Max_Speed_Level10;
	
	Distance_Handling.GetComponent<Find_Distance>().Distance_To_Beat_Enim=Max_Dis_To_Beat_lvl120;
	
	Rest_Biker_Speed();
	}
	
	
	
	
	}
	
	
	
	/// <summary>
	/// Derives the three trailing opponents from the lead bike's current speed, using fixed offsets
	/// of 1, 2 and 3. Example: a lead speed of 20 gives 19, 18 and 17. Nothing clamps the results,
	/// so a lead speed below 3 yields zero or negative values for the slower bikes.
	/// </summary>
	void Rest_Biker_Speed (){
	
	// The lead bike's component is fetched again on each line and returns the value just written
	// in Set_Enim_Speed.
	Enim_Bike2.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed-1;
	
	Enim_Bike3.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed-2;
	
	Enim_Bike4.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed=Enim_Bike.GetComponent<Enemy_Bike_AI>().Enim_Max_Racing_Speed-3;
	
	}
}
