// Stand-in for Unity's player around the scripts, not Unity's API: the host side that the example and
// the tests drive. It holds the live objects and runs one frame: Start (once, before a behaviour's
// first Update) > Update > physics > LateUpdate > OnGUI > destroys that are due > a pending scene load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class UnityHost
	{
		public const float Step = 1 / 30f;

		// The scene names in build order, and what builds the scene of a name.
		public static string[] scenes;
		public static Action<string> builder;

		// The console's lines, and the last frame's GUI calls.
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> gui = new List<string>();
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static int pendingLevel = -1;
		internal static Vector2? click;
		internal static bool mouseDown;
		internal static KeyCode? key;

		public static void Reset()
		{
			foreach (GameObject o in objects.ToList())
			{
				Kill(o);
			}
			resources.Clear();
			destroys.Clear();
			log.Clear();
			gui.Clear();
			PlayerPrefs.DeleteAll();
			pendingLevel = -1;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
		}

		// A prefab or clip for Resources.Load; a prefab leaves the scene.
		public static void Register(Object asset)
		{
			resources[asset.name] = asset;
			GameObject prefab = asset as GameObject;
			if (prefab != null)
			{
				Unlist(prefab);
			}
		}

		// Input for the next frame: a click at a point on the screen, or a key.
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			mouseDown = true;
		}

		public static void Press(KeyCode pressed)
		{
			key = pressed;
		}

		// Runs one frame; true when it ended by loading a scene.
		public static bool Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			gui.Clear();
			List<Behaviour> fresh;
			while ((fresh = Behaviours(false)).Count > 0)
			{
				foreach (Behaviour behaviour in fresh)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Each("Update");
			Physics.Simulate();
			Each("LateUpdate");
			foreach (Behaviour behaviour in Behaviours(true))
			{
				GUI.matrix = Matrix4x4.identity;
				Each(behaviour, "OnGUI");
			}
			foreach (KeyValuePair<Object, float> due in destroys.Where(d => d.Value <= Time.time).ToList())
			{
				destroys.Remove(due);
				Kill(due.Key);
			}
			click = null;
			mouseDown = false;
			key = null;
			if (pendingLevel < 0)
			{
				return false;
			}
			foreach (GameObject o in objects.Where(o => !o.kept).ToList())
			{
				Kill(o);
			}
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			builder(scenes[Application.loadedLevel]);
			return true;
		}

		internal static void Record(string call, Rect position)
		{
			gui.Add(call + " " + position.x + " " + position.y);
		}

		// Calls a callback found by name, as Unity does; an exception is logged and the frame goes on.
		internal static void Call(Component component, string callback, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		static List<Behaviour> Behaviours(bool started)
		{
			return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled && b.started == started).ToList();
		}

		static void Each(string callback)
		{
			foreach (Behaviour behaviour in Behaviours(true))
			{
				Each(behaviour, callback);
			}
		}

		// Reaches only enabled behaviours of live objects.
		static void Each(Behaviour behaviour, string callback)
		{
			if (behaviour.enabled && behaviour.gameObject)
			{
				Call(behaviour, callback);
			}
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			GameObject o = obj as GameObject;
			if (o != null)
			{
				o.components.ForEach(c => c.destroyed = true);
				objects.Remove(o);
				o.transform.children.ForEach(c => Kill(c.gameObject));
			}
		}

		static void Unlist(GameObject o)
		{
			objects.Remove(o);
			o.transform.children.ForEach(c => Unlist(c.gameObject));
		}
	}
}
