// Stand-in for the NGUI plug-in (UIEventListener, UILabel, UISprite, TweenPosition): only what the game calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	/// <summary>Gets the listener of an object, adding one the first time.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	/// <summary>NGUI sends OnClick to the tapped object.</summary>
	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public int fontSize;
}

public class UISprite : MonoBehaviour
{
}

public class TweenPosition : MonoBehaviour
{
}
