// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts
// call, and Engine, which runs them as Unity does (Awake, Start, Update, coroutines, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf;
		internal bool awoken;
		public readonly Transform transform;
		public readonly List<MonoBehaviour> components = new();

		public GameObject(string name, bool active = true)
		{
			this.name = name;
			activeSelf = active;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !awoken) Engine.Wake(this);
		}
	}

	public class Transform
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		internal object Call(string method) => GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

		// Runs the routine to its first yield now, then once a frame after the Updates.
		public void StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)Call(methodName);
			if (routine.MoveNext()) Engine.coroutines.Add(routine);
		}
	}

	public class RenderTexture
	{
		public void Release() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	// Kept in memory; Save writes them to a file that the next run reads back when first asked.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new();

		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		public static void DeleteAll() => prefs = new();
	}

	public static class Engine
	{
		public static Action[] scenes;
		internal static int? next;
		public static List<GameObject> objects = new();
		internal static List<IEnumerator> coroutines = new();

		internal static void Wake(GameObject gameObject)
		{
			gameObject.awoken = true;
			foreach (var component in gameObject.components) component.Call("Awake");
		}

		// A scene asked for in the last frame loads first; all its active objects wake before any Start.
		public static void Frame()
		{
			if (next is int index)
			{
				next = null;
				objects = new();
				coroutines = new();
				scenes[index]();
				foreach (var gameObject in objects.ToArray())
					if (gameObject.activeSelf && !gameObject.awoken) Wake(gameObject);
			}
			var active = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();
			foreach (var component in active.Where(c => !c.started))
			{
				component.started = true;
				component.Call("Start");
			}
			foreach (var component in active) component.Call("Update");
			foreach (var routine in coroutines.ToArray())
				if (!routine.MoveNext()) coroutines.Remove(routine);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static bool enabled = true, deviceStatsEnabled = true, initializeOnStartup = true, limitUserTracking;
	}

	public static class PerformanceReporting
	{
		public static bool enabled = true;
	}
}

namespace UnityEngine.Video
{
	public class VideoClip
	{
		public string name;
		public ulong frameCount;
	}

	// Stands in for the renderer: a playing video moves on one frame an engine frame.
	public class VideoPlayer : MonoBehaviour
	{
		public RenderTexture targetTexture;
		public VideoClip clip;
		public long frame;
		public bool isPlaying;
		public ulong frameCount => clip.frameCount;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		void Update() { if (isPlaying) frame++; }
	}
}

namespace UnityEngine.UI { }
