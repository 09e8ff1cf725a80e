/*
 * Fills a "more games" panel from a remote XML catalogue. Start downloads URL, parses it with
 * external resolution disabled, selects the Game nodes under the section named by StoreName, and
 * copies each game's screenshot, icon and store link into parallel arrays. RandomTitle then picks
 * up to five distinct screenshots together with their links. ProcessGames starts one download per
 * slot, and each download puts its image on the matching button and makes a click open the paired
 * link.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using System.Linq;

public class ReadData : MonoBehaviour {

	private string GameName;
	public string[] GameIcon;
	public string[] GameScreenshot;
	public string[] PlayStoreLink;
	private Texture2D[] MoreGameImages;
	public Button[] MoreGamesPanel;

	public Store StoreName;
	private string StoreLinklocal;
	public GameObject[] LeftPanel;

	public GameObject[]PanelRect;

	/// <summary>
	/// Each value selects the XML path MoreGames/Android/&lt;name&gt;/Game, with the name used
	/// verbatim as an element name.
	/// </summary>
	public enum Store
	{
		QualeTia,
		Belderix,
		BrisaRel,
		CaldeVik,
		TAG
	}

	public string URL ;  
	private XmlDocument xmlDocLocal ;
	private XmlNodeList Game;
	private int count = 0;
	public Texture2D tex;

	/// <summary>
	/// Five slots, one per button in MoreGamesPanel; slots that are never filled stay null.
	/// </summary>
	private string[] GameScreenshotSelected = new string[5];
	private string[] PlayStoreLinkSelected = new string[5];
	int selectedCount = 0;
	int counter2 = 0;
	int number =0;
	IEnumerator Start () {      

		WWW www = new WWW (URL);
		yield return www;
		Debug.Log (www.text);
		xmlDocLocal = new XmlDocument();
		xmlDocLocal.XmlResolver = null;
		xmlDocLocal.LoadXml(www.text);

		if (StoreName == Store.QualeTia) {
			Game = xmlDocLocal.SelectNodes ("MoreGames/Android/QualeTia/Game");
		} else if (StoreName == Store.Belderix) {
			Game = xmlDocLocal.SelectNodes ("MoreGames/Android/Belderix/Game");
		} else if (StoreName == Store.BrisaRel) {
			Game = xmlDocLocal.SelectNodes ("MoreGames/Android/BrisaRel/Game");
		} else if (StoreName == Store.CaldeVik) {
			Game = xmlDocLocal.SelectNodes ("MoreGames/Android/CaldeVik/Game");
		} else if (StoreName == Store.TAG) {
			Game = xmlDocLocal.SelectNodes ("MoreGames/Android/TAG/Game");
		}

		GameIcon = new string[Game.Count];
		GameScreenshot = new string[Game.Count];
		PlayStoreLink = new string[Game.Count];
		MoreGameImages = new Texture2D[Game.Count];

		foreach (XmlNode gameData in Game)
		{
			// Each Game node needs all three child elements; otherwise SelectSingleNode returns
			// null and reading InnerText throws.
			GameScreenshot[count] = gameData.SelectSingleNode("GameScreenshot").InnerText;
			GameIcon[count] = gameData.SelectSingleNode("GameIcon").InnerText;
			PlayStoreLink[count] = gameData.SelectSingleNode("PlayStoreLink").InnerText;
			count++;
		}

		RandomTitle ();

		ProcessGames ();
	}

	private void ProcessGames(){
		try{
			for (int i = 0; i < GameScreenshotSelected.Length; i++) {
				StartCoroutine (GetGamesLinks (i, 0));
			}

		}catch(System.Exception e){
			
		}

	}

	private IEnumerator GetGamesLinks(int index,int panel)
	{
		string url = GameScreenshotSelected [index] ;
		// Slots left empty by RandomTitle stop here, so their buttons keep their original image
		// and get no click handler.
		if (url == null) {
			yield break;
		}

		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW(url);
		yield return www;
		www.LoadImageIntoTexture (texture);

		MoreGameImages [index] = texture;


		// The sprite covers the whole downloaded texture, with a bottom-left pivot and 100 pixels
		// per unit.
		MoreGamesPanel [index].GetComponent<Image>().overrideSprite = Sprite.Create(MoreGameImages[index], new Rect(0,0,MoreGameImages [index].width,MoreGameImages [index].height), new Vector2(0,0), 100);
		MoreGamesPanel [index].onClick.AddListener (() => OpenUrl(PlayStoreLinkSelected[index]));
	}


	public void OpenUrl(string URL)
	{
		Application.OpenURL(URL);
	}

	// Update is called once per frame
	void Update () {

	}



	/// <summary>
	/// Keeps picking random games until five are chosen or every distinct screenshot has been
	/// used. A repeated screenshot is rejected and the method draws again.
	/// </summary>
	void RandomTitle()
	{
		// Example: three games sharing two screenshots stop after two picks, and an empty
		// catalogue returns immediately. Every rejected draw recurses again, so the call depth
		// depends on chance.
		if (selectedCount >4 || selectedCount >= GameScreenshot.Distinct().Count()) {
			return;
		}

		number = Random.Range (0, GameScreenshot.Length);

		if(!isAlreadyAddedTitle(number))
		{
			GameScreenshotSelected[selectedCount] = GameScreenshot [number];
			PlayStoreLinkSelected[selectedCount] = PlayStoreLink[number];
			selectedCount = selectedCount + 1;
		}


		RandomTitle ();
	}


	private bool isAlreadyAddedTitle(int number)
	{
		bool found = false;

		for (int i = 0; i < GameScreenshotSelected.Length; i++) {
			if (GameScreenshotSelected [i] != null && GameScreenshotSelected [i].Equals (GameScreenshot[number])) {
				found = true;
			} 
		}

		return found;
	}
}
