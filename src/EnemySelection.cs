/*
 * Runs an opponent-search screen: when enabled it shows the player's coins and entry fee, then
 * cycles enemy faces and names every 0.1 seconds until a randomly chosen index is reached. Then it
 * shows the fee and prize, stores the prize in GameController, and shows either the play button or
 * the no-cash panel. Faces and Names share one index, so Faces needs at least as many entries as
 * Names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EnemySelection : MonoBehaviour
{

    /// <summary>
    /// Not reset in OnEnable, so each new search starts where the last one stopped.
    /// </summary>
    int index;
    int rand;
    public GameObject[] ref_particles;
    public Image ref_enemy;
    public Text ref_enemyName;
    public Text ref_entryFeesEnemy;
    public Text ref_entryFeesPlayer;
    public Text ref_winingPrice;
    public Text totalCoins;

    public int[] entryLevelsCash;
    public Sprite[] Faces;


    public Image ref_loading;
    public GameObject ref_play;
    public GameObject noCash;


    public string[] Names = { "JOHN", "MICK", "JAMES", "DAVID",
        "PAUL", "JEFF", "MARK", "KEVIN",
        "JASON", "EDWARD", "MIA", "LEO",
        "HARRY", "ISAAC", "FINLEY", "THEO" ,"TOBY",
        "LUCA", "KAI", "SETH"};



    void OnEnable()
    {
        Singleton<GameController>.Instance.soundController.cashCollection();
        totalCoins.text = PlayerPrefs.GetInt("TotalCoins", 500).ToString();
        ref_loading.enabled = true;
        ref_play.SetActive(false);
        // The integer Range excludes the maximum, so with 20 names the stop index is 10 to 19.
        rand = UnityEngine.Random.Range(10, Names.Length);
        InvokeRepeating("searchPlayer", 0, 0.1f);
        // SelectedLevel is 1-based: level 1 reads entryLevelsCash[0].
        ref_entryFeesPlayer.text = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel - 1].ToString();
    }
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    public void disableMe()
    {
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        FindObjectOfType<UIScreensHandler>().setScreen(2);
        gameObject.SetActive(false);
    }

    public void searchPlayer()
    {
        ref_enemy.sprite = Faces[index];
        ref_enemyName.text = Names[index];
        showparticles(true);
        if (index == rand)
        {
            CancelInvoke("searchPlayer");
            Invoke("enableBtns", 0.4f);
        }
        // Incremented after the check, so the stopped search leaves index one past the shown
        // enemy.
        index++;
        if (index >= Names.Length)
            index = 0;
    }
    void showparticles(bool value)
    {
        for (int i = 0; i < ref_particles.Length; i++)
        {
            ref_particles[i].SetActive(value);
        }
    }
    public void enableBtns()
    {
        showparticles(false);
        ref_entryFeesEnemy.text = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel - 1].ToString();
        // The prize is twice the fee, e.g. a fee of 100 gives 200.
        ref_winingPrice.text = (entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel - 1] * 2).ToString();
        Singleton<GameController>.Instance.setwiningCash(entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel - 1] * 2);
        // Compares the displayed texts, so coins default to 500 when nothing is saved.
        if (int.Parse(totalCoins.text) >= int.Parse(ref_entryFeesEnemy.text))
        {
            ref_loading.enabled = false;
            ref_play.SetActive(true);
        }
        else
        {
            ref_play.SetActive(false);
            print("Not Enough Cash, meny likha");
            noCash.SetActive(true);
        }
    }
    public void ActivePlayButton()
    {
        ref_loading.enabled = false;
        ref_play.SetActive(true);
    }
}
