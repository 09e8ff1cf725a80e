using UnityEngine;

public class BaseUI : MonoBehaviour
{
}
