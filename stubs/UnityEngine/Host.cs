// Not Unity's API: the host's part of the stand-in engine. It steps frames, feeds keys, touches, tilt,
// GPS and clicks, and lets the example and the tests read what the game showed, played and opened.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<string> OpenedUrls = new List<string>(), Errors = new List<string>();
		public static readonly List<AudioClip> Played = new List<AudioClip>();
		public static bool QuitRequested, Echo;
		static readonly List<Action> later = new List<Action>();

		/// <summary>The texts the last GUI pass drew with GUI.Label and GUI.Button.</summary>
		public static List<string> Texts { get { return GUI.labels; } }
		public static string ActiveScene { get { return SceneManagement.SceneManager.active; } }

		/// <summary>A fresh start: no objects, no saved prefs, time at zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Engine.objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			Engine.objects.Clear(); Engine.coroutines.Clear(); Engine.invokes.Clear(); Engine.pendingDestroys.Clear();
			PlayerPrefs.DeleteAll();
			OpenedUrls.Clear(); Errors.Clear(); Played.Clear(); later.Clear(); GUI.labels.Clear();
			QuitRequested = false; AudioListener.pause = false;
			Time.time = 0; Time.timeScale = 1;
			Input.held.Clear(); Input.previous.Clear(); Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero; Input.mousePosition = Vector3.zero; Input.location = new LocationService();
			SceneManagement.SceneManager.pending = null; SceneManagement.SceneManager.active = "";
		}

		/// <summary>One frame: Start, Update, invokes, coroutines, LateUpdate, a GUI pass, then destroys and scene loads.</summary>
		public static void Step(float seconds = 1 / 60f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Action[] due = later.ToArray();
			later.Clear();
			foreach (Action a in due) a();
			Engine.Frame();
			Input.previous = new HashSet<string>(Input.held);
		}

		public static void Run(float seconds, float frame = 1 / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frame) Step(frame);
		}

		/// <summary>Runs an action at the start of the next frame, as a plug-in's callback would arrive.</summary>
		public static void Later(Action action) { later.Add(action); }

		public static void Hold(KeyCode key, bool down) { Hold(Input.Name(key), down); }
		public static void Hold(string key, bool down) { if (down) Input.held.Add(key); else Input.held.Remove(key); }
		public static void Touches(params Touch[] touches) { Input.touches = touches; }
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void Mouse(Vector3 position) { Input.mousePosition = position; }
		public static void Gps(bool enabledByUser, float latitude, float longitude, bool fails = false)
		{
			Input.location = new LocationService { isEnabledByUser = enabledByUser, fails = fails, lastData = new LocationInfo { latitude = latitude, longitude = longitude } };
		}

		/// <summary>A mouse-up at this point of the 1280x800 screen, delivered to every OnGUI.</summary>
		public static void Click(float x, float y)
		{
			Engine.GUIPass(EventType.MouseUp, new Vector2(x, y));
			Engine.EndOfFrame();
		}

		/// <summary>An object outside the scene, to be copied with Instantiate as a prefab is.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false, new Type[0]); }

		internal static void Write(object message) { if (Echo) Console.WriteLine(message); }
	}
}
