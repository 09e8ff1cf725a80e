/*
 * Runs a timed start-up sequence with Invoke. 0.5 s after Start it shows loadingScreen[0]; 1 s
 * later it shows [1] and [2]; 1 s after that it hides ref_LoadingPanel, about 2.5 s in total.
 */
using UnityEngine;

public class StartUpLoadingScreen : MonoBehaviour
{
	public GameObject[] loadingScreen;
	public GameObject ref_LoadingPanel; 

	void Start () {
		// Each step schedules the next by method name as a string, so renaming a method silently
		// breaks the chain.
		Invoke ("EnableTitle", 0.5f);
	}

	void EnableTitle()
	{
		CancelInvoke ("EnableTitle");

		loadingScreen [0].SetActive (true);
		Invoke ("EnableLoading", 1f);
	}

	void EnableLoading()
	{
		CancelInvoke ("EnableLoading");

		loadingScreen[1].SetActive(true);
		loadingScreen[2].SetActive(true);

		Invoke ("LoadingStage", 1f);
	}


	void LoadingStage()
	{
		CancelInvoke ("LoadingStage");

		ref_LoadingPanel.SetActive (false);
	}

}
