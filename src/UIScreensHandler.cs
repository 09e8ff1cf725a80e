using UnityEngine;

public class UIScreensHandler : MonoBehaviour
{
	public GameObject[] screens;

	/// <summary>
	/// Shows screen index and hides every other one.
	/// </summary>
	public void setScreen(int index)
	{
		for (int i = 0; i < screens.Length; i++)
			screens[i].SetActive(i == index);
	}
}
