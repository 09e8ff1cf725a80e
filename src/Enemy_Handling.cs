/*
 * Turns on extra enemy bikes at startup, based on the level selected in GameController, so higher
 * levels begin with more active bikes.
 */
using UnityEngine;



public class Enemy_Handling : MonoBehaviour
{
    public int Level;
    public GameObject Bike_2, Bike_3,  Bike_4;

    void Start ()
    {
        Level = GameController.Instance.SelectedLevel;

        // Levels 6–7 get Bike_2 only, levels 8–14 get two bikes and levels 15–20 get all three;
        // other levels leave them unchanged.
        if (Level > 5 && Level < 8)
            {
                Bike_2.SetActive(true);
            }

            if (Level >= 8 && Level < 15)
            {
                Bike_2.SetActive(true);
                Bike_3.SetActive(true);
            }

            if (Level >= 15 && Level <= 20)
            {
                 Bike_2.SetActive(true);
                Bike_3.SetActive(true);
                Bike_4.SetActive(true);
            }
    }
    void Update ()
    {
    }


}
