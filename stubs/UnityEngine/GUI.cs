// Stand-in for Unity's immediate-mode GUI (UnityEngine: GUI, GUIStyle, GUISkin, Event) and its UI widgets
// (UnityEngine.UI: Image, Text, Button; UnityEngine.Events; RectTransform; UnityStandardAssets' MotionBlur).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown, MouseUp, Repaint, Layout, Used }
	public class Event
	{
		public EventType type;
		public Vector2 mousePosition;
		public static Event current = new Event { type = EventType.Layout };
		public void Use() { type = EventType.Used; }
	}

	[Serializable]
	public class GUIStyleState
	{
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, Texture image) { return Button(position, "", null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) labels.Add(text);
			// A MouseUp inside the rect is enough here; Unity also needs the press to have started
			// on this control.
			if (Event.current.type != EventType.MouseUp || !position.Contains(Event.current.mousePosition)) return false;
			Event.current.Use();
			return true;
		}
		public static void Label(Rect position, string text) { labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; public Color color = Color.white; }
	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite, overrideSprite;
		public Color color = Color.white;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : UnityEngine.MonoBehaviour { public float blurAmount = 0.1f; }
}
