using UnityEngine;

/// <summary>
/// Instance is the live T in the scene, or one made on a new object that is kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
				if (_instance == null)
				{
					GameObject obj = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(obj);
					_instance = obj.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
