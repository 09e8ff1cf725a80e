using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;


/// <summary>
/// Finds the device's country from GPS and a reverse-geocoding request, and sends a mailing-list
/// signup.
/// </summary>
public class WWWFormScore : MonoBehaviour
{
	private string subscribe_url = "www.subscribe.example/xee/subscribe.php";
	private string playName = "Player 1";
	private int score = -1;

	private string City = string.Empty;
	private string Name = string.Empty;
	public string playerPrefsKey = "Country";
	public Text Status;
	private string Email;
	private WWWForm form;

	public enum ChooseAccount
	{
		Melvovel,
		Zennetor,
		Tag,
		Belderix,
		PrireTia,
		Dalnenex,
		Gamebook,
		Velrodex
	};
	public ChooseAccount Account;

	// Use this for initialization
	void Start () {
		getGeographicalCoordinates ();
	}


	public IEnumerator PushData(){

		// The query string is built only when an email is stored under "PlayerGPS". Otherwise the
		// URL from the field is requested as it is.
		if (PlayerPrefs.HasKey ("PlayerGPS")) {
			Email = PlayerPrefs.GetString ("PlayerGPS");
			// The selected enum member's name, as text.
			Name = Account.ToString ();
			City = PlayerPrefs.GetString ("Country");
		
			subscribe_url = "http://www.subscribe.example/xee/subscribe.php?name=" + Name + "&email=" + System.Uri.EscapeDataString(Email) + "&city=" + City;
		}

		WWW www = new WWW(subscribe_url);
		yield return www;
		if (www.error != null)
		{
			Debug.LogError("Loading Error" + www.error);
		}
		else {
			Debug.Log("Success" + Email);
		}
	}

	public void getGeographicalCoordinates()
	{
		// When the user has location turned off, nothing runs and the country key keeps any
		// earlier value.
		if (Input.location.isEnabledByUser)
		{
			StartCoroutine(getGeographicalCoordinatesCoroutine());
		}
	}
	
	private IEnumerator getGeographicalCoordinatesCoroutine()
	{
		Status.text = "coroutine Working";

		Input.location.Start();

		// Wait until service initializes
		int maximumWait = 20;
		// Polls once a second for at most 20 seconds while the service is still starting.
		while (Input.location.status == LocationServiceStatus.Initializing && maximumWait > 0)
		{
			Status.text = "Wait Start";
			yield return new WaitForSeconds(1);
			Status.text = "Wait Over";
			maximumWait--;
		}

		if (maximumWait < 1 || Input.location.status == LocationServiceStatus.Failed)
		{
			Status.text =  "Input location Stop";
			Input.location.Stop();
			yield break;
		}

		// Access granted and location value could be retrieved
		float latitude = Input.location.lastData.latitude;
		float longitude = Input.location.lastData.longitude;		
		// Only one reading is needed, so the service stops before the request goes out.
		Input.location.Stop();
		
		WWW www = new WWW("http://maps.googleapis.com/maps/api/geocode/xml?latlng="
		                  + latitude + "," + longitude + "&sensor=true");
		
		yield return www;
		
		if (www.error != null) {
			Status.text =  www.error;
			yield break;
		}

		XmlDocument reverseGeocodeResult = new XmlDocument();
		// With no resolver, LoadXml does not fetch external DTDs or entities.
		reverseGeocodeResult.XmlResolver = null;
		reverseGeocodeResult.LoadXml(www.text);

		Status.text =  www.text ;


		// The first status element must read "OK". Anything else ends the lookup and leaves the
		// stored country as it was.
		if (reverseGeocodeResult.GetElementsByTagName("status").Item(0).ChildNodes.Item(0).Value != "OK")
			yield break;
	

		string countryCode = null;
		bool countryFound = false;


		// Only the first result is searched. Each address_component holds a short_name and type
		// nodes. The loop stops after the component typed "country", so countryCode is that
		// component's short name.
		foreach (XmlNode addressComponent in reverseGeocodeResult.GetElementsByTagName("result").Item(0).ChildNodes)
		{
			
			if (addressComponent.Name == "address_component")
			{
				Status.text =  "address.components";
				foreach (XmlNode typeNodes in addressComponent.ChildNodes)
				{
					Status.text =  "in last foreach";
					if (typeNodes.Name == "short_name")
					{
						countryCode = typeNodes.FirstChild.Value;
					}
					
					if (typeNodes.Name == "type" && typeNodes.FirstChild.Value == "country")
					{
						countryFound = true;
					}
				}
				
				if (countryFound)
				{
					break;
				}
			}
		}

		// PushData reads the literal key "Country", so it sees this value only while
		// playerPrefsKey keeps its default.
		if (countryFound && countryCode != null)
		{
			PlayerPrefs.SetString(playerPrefsKey, countryCode);
		}

		Status.text =  "Coutry " + PlayerPrefs.GetString(playerPrefsKey);
	}
}
