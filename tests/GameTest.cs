using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh launch: no objects, no prefs, the game's and plug-ins' statics cleared.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		ClearStatics(typeof(GameController).Assembly, false);
		ClearStatics(typeof(Host).Assembly, true);
		// A fixed seed makes random picks, such as the rival, repeat on every run.
		UnityEngine.Random.InitState(7);
	}

	static void ClearStatics(Assembly assembly, bool pluginsOnly)
	{
		foreach (Type t in assembly.GetTypes())
		{
			// Fields of open generic types cannot be read or set. UnityEngine namespaces are
			// skipped because Host.Reset handles the engine's state.
			if (t.ContainsGenericParameters || (pluginsOnly && (t.Namespace ?? "").StartsWith("UnityEngine"))) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (f.IsLiteral) continue;
				// Readonly fields cannot be reassigned, so their lists are emptied instead.
				if (!f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				else if (f.GetValue(null) is IList list) list.Clear();
			}
		}
	}

	/// <summary>An object as a scene holds it: the values are set before its Awake and OnEnable run.</summary>
	protected static T Make<T>(Action<T> set = null, string name = null, string tag = "Untagged") where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name) { tag = tag };
		// The object is inactive while the values are set, so Awake and OnEnable see them.
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		go.SetActive(true);
		return c;
	}

	protected static GameObject Obj(string name = "obj", bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	protected static T With<T>(string name = "obj") where T : Component { return Obj(name).AddComponent<T>(); }

	protected static void Tap(GameObject button) { button.SendMessage("OnClick"); }

	protected static bool Played(string clip) { return Host.Played.Any(c => c != null && c.name == clip); }
}
