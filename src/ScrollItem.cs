/*
 * A scroll list entry labelled with its object name when enabled; removing it destroys it
 * immediately and resizes the view's content.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollItem : MonoBehaviour
{
    public Text indexText;

    public DynamicScrollView dynamicScrollView;

    private void OnEnable()
    {
        indexText.text = transform.name;
    }

    public void OnRemoveMe()
    {
        DestroyImmediate(this.gameObject);
        dynamicScrollView.SetContentHeight();
    }
}
