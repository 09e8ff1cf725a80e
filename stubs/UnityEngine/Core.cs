// Stand-in for Unity's object model (UnityEngine: Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, coroutines and Invoke): the life cycle of the engine, run by the frame step in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.IsDead; }
		internal virtual bool IsDead { get { return destroyed; } }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			return Engine.Instantiate(original, source.transform.position, source.transform.rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Instantiate(original, position, rotation); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		/// <summary>
		/// Unity keeps only root objects and warns when given a child. This stub walks up and keeps
		/// the child's root.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keep = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && c) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, inScene = true;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true, components) { }
		internal GameObject(string name, bool inScene, params Type[] components)
		{
			this.name = name;
			this.inScene = inScene;
			if (inScene) Engine.objects.Add(this);
			Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
			transform = (Transform)AddComponent(transformType);
			foreach (Type t in components) if (t != transformType) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}
		public bool CompareTag(string t) { return tag == t; }

		internal void SetActiveQuiet(bool value) { active = value; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Engine.InitSerialized(c, 0);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.Refresh((MonoBehaviour)c);
			return c;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null && !c.destroyed; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}
		/// <summary>
		/// This stub also searches inactive children, unlike Unity, which by default returns
		/// components only from active objects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!Engine.Message(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public void SendMessageUpwards(string method, SendMessageOptions options) { transform.SendMessageUpwards(method, null, options); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal override bool IsDead { get { return destroyed || owner == null || owner.destroyed; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string method) { owner.SendMessage(method); }
		public void SendMessage(string method, object value) { owner.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { owner.SendMessage(method, value, options); }
		/// <summary>
		/// This stub copies every field shallowly, so lists are shared and private unserialized
		/// fields are kept. Unity's Instantiate copies serialized data only and gives the clone its
		/// own lists.
		/// </summary>
		internal Component CloneComponent()
		{
			Component c = (Component)MemberwiseClone();
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) mb.awoken = mb.started = mb.live = false;
			return c;
		}
		public void SendMessageUpwards(string method, SendMessageOptions options) { SendMessageUpwards(method, null, options); }
		public void SendMessageUpwards(string method, object value, SendMessageOptions options)
		{
			bool found = false;
			for (Transform t = transform; t != null; t = t.parent) found |= Engine.Message(t.gameObject, method, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				if (value != null && !value.owner.inScene && owner.inScene) { owner.inScene = false; Engine.objects.Remove(owner); }
				position = p; rotation = r;
				if (owner.inScene) Engine.Refresh(owner);
			}
		}
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * localPos; }
			set { localPos = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }
		public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; if (this is MonoBehaviour && owner != null) Engine.Refresh((MonoBehaviour)this); }
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal float until;
		internal bool done;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value) { return StartCoroutine((IEnumerator)Engine.Call(this, method, value, value != null)); }

		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, due = Time.time + time, rate = -1 }); }
		public void InvokeRepeating(string method, float time, float rate) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, due = Time.time + time, rate = rate }); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == method); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
	}

	/// <summary>The engine's side: the objects of the loaded scene, their messages, coroutines and invokes.</summary>
	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			MethodInfo none = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethod)
					{
						int n = m.GetParameters().Length;
						if (n == 0 && none == null) none = m;
						if (n == 1 && one == null) one = m;
					}
			found = withArg ? one ?? none : none ?? one;
			methods[key] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Find(mb.GetType(), name, false) != null; }

		/// <summary>Calls the named method (any access, 0 or 1 argument), if there is one.</summary>
		internal static object Call(MonoBehaviour mb, string name, object value, bool withArg)
		{
			MethodInfo m = Find(mb.GetType(), name, withArg);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>Calls the named method; a returned IEnumerator is started as a coroutine.</summary>
		internal static void Run(MonoBehaviour mb, string name, object value = null, bool withArg = false)
		{
			IEnumerator routine = Call(mb, name, value, withArg) as IEnumerator;
			if (routine != null) mb.StartCoroutine(routine);
		}

		internal static bool Message(GameObject go, string name, object value)
		{
			if (!go || !go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb || Find(mb.GetType(), name, value != null) == null) continue;
				found = true;
				Run(mb, name, value, value != null);
			}
			return found;
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform t in go.transform.children.ToArray())
				foreach (GameObject g in Tree(t.gameObject)) yield return g;
		}

		internal static void Refresh(GameObject go)
		{
			foreach (GameObject g in Tree(go).ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
		}

		internal static void Refresh(MonoBehaviour mb)
		{
			GameObject go = mb.gameObject;
			if (!go.inScene || mb.destroyed) return;
			if (go.activeInHierarchy && !mb.awoken)
			{
				mb.awoken = true;
				Run(mb, "Awake");
			}
			bool shouldLive = mb.enabled && go.activeInHierarchy && !mb.destroyed && !go.destroyed;
			if (shouldLive && !mb.live)
			{
				mb.live = true;
				Run(mb, "OnEnable");
			}
			else if (!shouldLive && mb.live)
			{
				mb.live = false;
				Run(mb, "OnDisable");
				if (!go.activeInHierarchy) coroutines.RemoveAll(c => c.owner == mb);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			Component comp = obj as Component;
			if (comp != null && !(comp is Transform))
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.live) { mb.live = false; Run(mb, "OnDisable"); }
				if (mb != null) Run(mb, "OnDestroy");
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			GameObject go = obj as GameObject ?? comp.gameObject;
			foreach (GameObject g in Tree(go).ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.live) { mb.live = false; Run(mb, "OnDisable"); }
					if (mb != null && mb.awoken) Run(mb, "OnDestroy");
					c.destroyed = true;
				}
				g.destroyed = true;
				objects.Remove(g);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			coroutines.RemoveAll(c => !c.owner);
			invokes.RemoveAll(i => !i.owner);
		}

		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Clone(source, null, map);
			foreach (Object clone in map.Values.ToArray())
				for (Type t = clone.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(clone) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value)) f.SetValue(clone, map[value]);
					}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Refresh(copy);
			return (T)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, true, new Type[0]) { tag = source.tag, layer = source.layer };
			copy.SetActiveQuiet(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component clone = c.CloneComponent();
				clone.owner = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void InitSerialized(object target, int depth)
		{
			if (depth > 3) return;
			for (Type t = target.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(target) != null || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(target, "");
					else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
					else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(ft))
					{
						object value = Activator.CreateInstance(ft);
						InitSerialized(value, depth + 1);
						f.SetValue(target, value);
					}
				}
		}

		internal static void Step(Coroutine c)
		{
			if (c.done) return;
			if (!c.routine.MoveNext()) { c.done = true; coroutines.Remove(c); return; }
			c.wait = c.routine.Current;
			WaitForSeconds w = c.wait as WaitForSeconds;
			if (w != null) c.until = Time.time + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds) return Time.time >= c.until;
			if (c.wait is WWW) return ((WWW)c.wait).isDone;
			if (c.wait is AsyncOperation) return ((AsyncOperation)c.wait).isDone;
			if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
			return true;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray();
		}

		internal static void Frame()
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.live && !mb.started) { mb.started = true; Run(mb, "Start"); }
			foreach (MonoBehaviour mb in Live())
				if (mb.live && mb.started) Run(mb, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due || !i.owner) continue;
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				Run(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && c.owner && Ready(c)) Step(c);
			foreach (MonoBehaviour mb in Live())
				if (mb.live && mb.started) Run(mb, "LateUpdate");
			GUIPass(EventType.Repaint, Vector2.zero);
			EndOfFrame();
		}

		/// <summary>
		/// Only one pass runs per frame here, a Repaint. Unity also calls OnGUI for layout and
		/// input events.
		/// </summary>
		internal static void GUIPass(EventType type, Vector2 mouse)
		{
			Event.current = new Event { type = type, mousePosition = mouse };
			GUI.labels.Clear();
			foreach (MonoBehaviour mb in Live())
				if (mb.live && Has(mb, "OnGUI")) { GUI.matrix = Matrix4x4.identity; Run(mb, "OnGUI"); }
		}

		internal static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
				if (Time.time >= d.Value) { pendingDestroys.Remove(d); DestroyNow(d.Key); }
			if (SceneManagement.SceneManager.pending != null)
			{
				string name = SceneManagement.SceneManager.pending;
				SceneManagement.SceneManager.pending = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep) DestroyNow(go);
				SceneManagement.SceneManager.active = name;
				if (SceneManagement.SceneManager.operation != null) SceneManagement.SceneManager.operation.isDone = true;
			}
		}
	}
}
