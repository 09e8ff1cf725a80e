using UnityEngine;
using UnityEngine.UI;

public class CongratsPanel : MonoBehaviour
{
	public Text ref_message;
}
