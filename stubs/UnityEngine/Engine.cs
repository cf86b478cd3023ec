// Stand-in for the Unity 4 player loop (a host these machines lack): levels, frames, messages and
// the input, time, screen and application state that the game's scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the player example calls to drive the engine.
	public static class Engine
	{
		public const float frameTime = 1f / 30;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static int pendingLevel = -1, asyncLevel = -1;
		internal static float realTime, asyncAt, physicsTime;
		internal static MonoBehaviour current;

		public static bool quit { get; internal set; }
		public static IEnumerable<GameObject> scene { get { return objects.Where(o => o.activeSelf); } }

		// Levels in build order, each with the code that builds it.
		public static void AddLevel(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void Frame()
		{
			realTime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			// Fixed steps of scaled time, so that a fast ball does not jump over a stump.
			for (physicsTime += Time.deltaTime; physicsTime >= Physics.step - 1e-6f; physicsTime -= Physics.step)
				Physics.Step();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Send(b, "Update");
			GUILayout.drawn = new List<GUILayout.DrawnButton>();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Send(b, "OnGUI");
			GUILayout.press = null;
			Input.Set(new Touch[0]);
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in destroyQueue.ToArray()) {
				if (o is GameObject)
					Remove((GameObject)o);
				else if (((Component)o).gameObject.components.Contains(o))
					Remove((Component)o);
			}
			destroyQueue.Clear();
			if (asyncLevel >= 0 && realTime >= asyncAt) {
				pendingLevel = asyncLevel;
				asyncLevel = -1;
			}
			if (pendingLevel < 0)
				return;
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject o in objects.ToArray())
				Remove(o);
			Application.loadedLevel = level;
			Console.WriteLine("Level " + levels[level].Key + " loaded");
			levels[level].Value();
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "OnLevelWasLoaded", level);
		}

		static void Remove(GameObject o)
		{
			foreach (Component c in o.components.ToArray())
				Remove(c);
			objects.Remove(o);
		}

		static void Remove(Component c)
		{
			if (c.gameObject.activeSelf)
				Send(c, "OnDisable", null, true);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static IEnumerable<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeSelf && !o.destroyed).SelectMany(o => o.GetComponents(typeof(T)).Cast<T>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Active<MonoBehaviour>().Where(b => b.enabled);
		}

		// Sends a message as Unity does: found by name, private ones included; an exception is
		// printed and the frame goes on. A forced message goes also to a destroyed or inactive object.
		internal static void Send(Component c, string message, object value = null, bool force = false)
		{
			MethodInfo method = c is MonoBehaviour && (force || !c.destroyed && c.gameObject.activeSelf)
				? c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				: null;
			if (method == null)
				return;
			MonoBehaviour caller = current;
			current = (MonoBehaviour)c;
			try {
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + message + ")");
			} finally {
				current = caller;
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public float deltaTime;
	}

	// The first touch also drives the mouse, as on a phone.
	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static KeyCode[] keys = new KeyCode[0];

		// The touches and keys of the next frame; they are cleared after it.
		public static void Set(Touch[] nextTouches, params KeyCode[] nextKeys)
		{
			touches = nextTouches;
			keys = nextKeys;
			if (touches.Length > 0)
				mousePosition = new Vector3(touches[0].position.x, touches[0].position.y, 0);
		}

		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition { get; private set; }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return touches.Length > 0 && touches[0].phase == TouchPhase.Began;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return touches.Length > 0 && touches[0].phase == TouchPhase.Ended;
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "UnityEngine");

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.levels[loadedLevel].Key; } }
		public static bool isEditor { get { return false; } }

		// Keeps its files between runs; the player may point it elsewhere.
		public static string persistentDataPath {
			get { return dataPath; }
			set { dataPath = value; Directory.CreateDirectory(value); }
		}

		// At the end of the frame every scene object is destroyed and the level is built.
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.levels.FindIndex(l => l.Key == name));
		}

		// The level switches by itself after a second, so the loading screen gets frames first.
		public static void LoadLevelAsync(int index)
		{
			Engine.asyncLevel = index;
			Engine.asyncAt = Engine.realTime + 1f;
		}

		// Every level is local.
		public static float GetStreamProgressForLevel(int index)
		{
			return 1;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// Registers a new prefab: a template that stays out of the scene.
		public static GameObject Add(string name)
		{
			GameObject prefab = new GameObject(name);
			Engine.objects.Remove(prefab);
			prefab.template = true;
			return prefabs[name] = prefab;
		}

		public static Object Load(string name)
		{
			return prefabs[name];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
