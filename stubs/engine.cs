// Stands in for the Unity engine: the scene, its fixed-step loop, coroutines, triggers, scene loading and saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's loop: one fixed step of Time.deltaTime a frame.</summary>
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public int at; }

		public static List<GameObject> objects = new List<GameObject>();
		internal static int frame;
		internal static List<Routine> routines = new List<Routine>();
		static List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static int levelToLoad = -1;

		/// <summary>An object kept out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Awake, Start, FixedUpdate, OnTriggerEnter, Update, coroutines, then the end of the frame.</summary>
		public static void Step()
		{
			frame++;
			foreach (var b in Live()) if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (var b in Live()) if (b.enabled && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (var b in Live()) if (b.enabled && b.started) Send(b, "FixedUpdate");
			Triggers();
			foreach (var b in Live()) if (b.enabled && b.started) Send(b, "Update");
			foreach (var r in routines.ToArray()) if (r.at <= frame && routines.Contains(r)) Advance(r);
			foreach (var o in doomed) { objects.Remove(o); routines.RemoveAll(r => r.owner.gameObject == o); }
			doomed.Clear();
			if (levelToLoad >= 0)
			{
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				objects.Clear();
				routines.Clear();
				touching.Clear();
				SceneManagement.SceneManager.sceneBuilders[Application.loadedLevel]();
			}
		}

		/// <summary>The behaviours of the active objects as the step begins; each is checked again before it is called.</summary>
		static IEnumerable<MonoBehaviour> Live()
		{
			var live = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			return live.Where(b => b.gameObject.activeInHierarchy);
		}

		/// <summary>The scripts' messages are private: found by name, as the engine does.</summary>
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!messages.TryGetValue((b.GetType(), message), out var m))
				messages[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, routine = routine };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.routine.MoveNext()) { routines.Remove(r); return; }
			var wait = r.routine.Current as WaitForSeconds;
			r.at = frame + Math.Max(1, wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Time.deltaTime - 1e-4));
		}

		/// <summary>Enabled colliders of active objects overlap when their unit boxes do; each side hears OnTriggerEnter once as they start to.</summary>
		static void Triggers()
		{
			var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
					if (Math.Abs(a.x - b.x) >= 1 || Math.Abs(a.y - b.y) >= 1 || Math.Abs(a.z - b.z) >= 1) continue;
					now.Add((colliders[i], colliders[j]));
					if (touching.Contains((colliders[i], colliders[j]))) continue;
					foreach (var m in colliders[i].gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnTriggerEnter", colliders[j]);
					foreach (var m in colliders[j].gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnTriggerEnter", colliders[i]);
				}
			touching = now;
		}

		internal static GameObject Copy(GameObject original, Transform parent = null)
		{
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.components.Clear();
			foreach (var c in original.components)
			{
				var k = c.Clone();
				k.gameObject = copy;
				k.awoken = k.started = false;
				copy.components.Add(k);
				if (k is Transform t) { copy.transform = t; t.children = new List<Transform>(); t.parent = parent; }
			}
			foreach (var child in original.transform.children.ToArray()) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>The object and its children go at the end of the frame.</summary>
		internal static void Destroy(GameObject o)
		{
			if (o == null || doomed.Contains(o)) return;
			doomed.Add(o);
			foreach (var child in o.transform.children) Destroy(child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>At the end of the frame every scene object goes and the scene is built again; static fields keep their values.</summary>
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in a plain file: the one that the environment variable PLAYERPREFS names, else playerprefs.txt.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scenes that the host registers; Application.LoadLevel(n) builds sceneBuilders[n].</summary>
	public static class SceneManager
	{
		public static List<Action> sceneBuilders = new List<Action>();
	}
}
