using UnityEngine;

public class Health_Bar : MonoBehaviour
{
}
