using UnityEngine;
using UnityEngine.SceneManagement;

public class Watch_Video_In_Levels_Scene : MonoBehaviour
{
    public GameObject Cash_Panel;
    public GameObject No_Cash_Panel;
    public GameObject Active_Reward;

    private int Cash;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Both cash panels are hidden before WatchVedio runs, so neither stays open behind the video.
    /// </summary>
    void OnClick()
    {
        Cash_Panel.SetActive(false);
        No_Cash_Panel.SetActive(false);
        WatchVedio();
    }

    public void WatchVedio()
    {
    }
}
