using UnityEngine;

public class DynamicScrollView : MonoBehaviour
{
	public RectTransform content;
	public float itemHeight;

	/// <summary>
	/// Fits the content to its items, e.g. 4 items of 100 make it 400 high.
	/// </summary>
	public void SetContentHeight()
	{
		content.sizeDelta = new Vector2(content.sizeDelta.x, content.childCount * itemHeight);
	}
}
