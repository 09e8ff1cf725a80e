// Stand-in for Unity's engine services (UnityEngine: Time, Input, PlayerPrefs, Screen, Application, Debug,
// Physics and colliders, audio, animation, rendering types, WWW, attributes; UnityEngine.SceneManagement).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}
	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }
	public struct LocationInfo { public float latitude, longitude; }
	public class LocationService
	{
		public bool isEnabledByUser { get; internal set; }
		public LocationServiceStatus status { get; internal set; }
		public LocationInfo lastData { get; internal set; }
		internal bool fails;
		/// <summary>
		/// Status jumps straight to Running or Failed, while Unity first reports Initializing and
		/// settles on later frames.
		/// </summary>
		public void Start() { status = isEnabledByUser && !fails ? LocationServiceStatus.Running : LocationServiceStatus.Failed; }
		public void Stop() { status = LocationServiceStatus.Stopped; }
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
		static readonly string[] names = { "none", "space", "escape", "up", "down", "left", "right", "mouse 0" };
		internal static string Name(KeyCode key) { return names[(int)key]; }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !previous.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return !held.Contains(name) && previous.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static LocationService location { get; internal set; } = new LocationService();
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 800;
		public static int sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WindowsEditor }
	public static class Application
	{
		/// <summary>
		/// This is always LinuxPlayer here, whereas Unity reports the platform the game runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message); }
		public static void LogError(object message) { Host.Errors.Add("" + message); Host.Write(message); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		/// <summary>
		/// The force is added straight to velocity, ignoring mass and time step, unlike Unity's
		/// default force mode.
		/// </summary>
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force; }
	}
	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			bool found = false;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (BoxCollider box in go.components.OfType<BoxCollider>().ToArray())
				{
					if (!box.enabled) continue;
					Vector3 s = go.transform.localScale, c = go.transform.position + go.transform.rotation * box.center;
					// The box is treated as axis-aligned: the object's rotation moves the centre
					// but does not turn the extents, whereas Unity tests the rotated box.
					Vector3 half = new Vector3(box.size.x * s.x, box.size.y * s.y, box.size.z * s.z) / 2;
					float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { direction.x, direction.y, direction.z }, h = { half.x, half.y, half.z };
					if (Math.Abs(o[0]) <= h[0] && Math.Abs(o[1]) <= h[1] && Math.Abs(o[2]) <= h[2]) continue;
					float near = 0, far = maxDistance;
					int axis = -1;
					bool miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						if (Math.Abs(d[i]) < 1e-8f) { miss = Math.Abs(o[i]) > h[i]; continue; }
						float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
						if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
						if (t1 > near) { near = t1; axis = i; }
						far = Math.Min(far, t2);
						miss = near > far;
					}
					if (miss || axis < 0 || (found && near >= hit.distance)) continue;
					float[] n = new float[3];
					n[axis] = -Math.Sign(d[axis]);
					hit = new RaycastHit { point = origin + direction * near, normal = new Vector3(n[0], n[1], n[2]), distance = near, collider = box };
					found = true;
				}
			}
			return found;
		}
	}

	public class Texture : Object { public int width = 1, height = 1; }
	public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// Rect, pivot and pixelsPerUnit are ignored here; Unity builds the sprite from them.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return new Sprite { texture = texture }; }
	}
	public class Material : Object { public Texture mainTexture; public Color color = Color.white; }
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class Light : Behaviour { public float intensity = 1; }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
	public class GUIText : Behaviour { public string text = ""; }
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains((Vector2)screenPosition); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float x = (p.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, y = (p.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public class AudioClip : Object { }
	public static class AudioListener { public static bool pause; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, mute, isPlaying;
		public void Play() { isPlaying = clip != null; Host.Played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		/// <summary>
		/// volumeScale is ignored here, and the clip is logged even when the source is muted.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Host.Played.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Played.Add(clip); }
	}

	public class AnimationState { public float speed = 1; }
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		public AnimationState this[string name]
		{
			get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
		}
		/// <summary>
		/// This always returns true, while Unity returns false when no clip has that name.
		/// </summary>
		public bool Play(string name) { current = name; return true; }
		public void CrossFade(string name, float fadeLength) { current = name; }
		public bool IsPlaying(string name) { return current == name; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1 : 0; } }
	}

	public class WWWForm { }
	public class WWW
	{
		readonly Task<byte[]> download;
		readonly byte[] data;
		readonly string failure;

		public WWW(string url)
		{
			if (url.StartsWith("file://"))
			{
				try { data = File.ReadAllBytes(new Uri(url).LocalPath); }
				catch (Exception e) { failure = e.Message; }
			}
			else download = Fetch(url.Contains("://") ? url : "http://" + url);
		}

		static async Task<byte[]> Fetch(string url)
		{
			using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
			{
				HttpResponseMessage response = await client.GetAsync(url);
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsByteArrayAsync();
			}
		}

		public bool isDone { get { return download == null || download.IsCompleted; } }
		public string error
		{
			get
			{
				if (download == null) return failure;
				if (!download.IsCompleted) return null;
				return download.IsFaulted ? download.Exception.GetBaseException().Message : null;
			}
		}
		public byte[] bytes { get { return download == null ? data ?? new byte[0] : isDone && error == null ? download.Result : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// The empty body leaves the texture untouched; Unity loads the downloaded image into it.
		/// </summary>
		public void LoadImageIntoTexture(Texture2D texture) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }
	public static class SceneManager
	{
		internal static string pending, active = "";
		internal static AsyncOperation operation;
		public static void LoadScene(string name) { pending = name; operation = null; }
		public static AsyncOperation LoadSceneAsync(string name) { pending = name; return operation = new AsyncOperation(); }
		public static Scene GetActiveScene() { return new Scene { name = active }; }
	}
}
