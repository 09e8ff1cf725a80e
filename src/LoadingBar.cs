/*
 * After the continue button is pressed, shows a progress panel and loads SceneName asynchronously,
 * filling loadingSlider with the load operation's progress each frame until loading finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour
{
	private float value;

	public Image loadingSlider;

	// Full Screen Stuff
	public GameObject ContinueBtn;
	public GameObject ProgressBarPanel;

	public string SceneName;

	public void ContinueBtnPressed(){
		ContinueBtn.SetActive (false);
		ProgressBarPanel.SetActive (true);

		StartCoroutine(loadAsync(SceneName));
	}

	IEnumerator loadAsync(string levelName)
	{
		yield return new WaitForSeconds(0.1f);

			AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
			while (!operation.isDone)
			{
				loadingSlider.fillAmount = operation.progress;

				// Yielding a bool just waits one frame.
				yield return operation.isDone;
			}
		
	}
}
