// Stand-in for Unity's engine (UnityEngine), not Unity's code: time, screen, input, scene loading,
// PlayerPrefs, Resources, the console, animation and audio, with only the members that are called.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	// A key or the mouse button is down in the frame of its press only.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return UnityHost.key == key;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && UnityHost.mouseDown;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The scene is loaded at the end of the frame.
		public static void LoadLevel(int index)
		{
			UnityHost.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(UnityHost.scenes, name));
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			UnityHost.quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	// Kept in memory; a missing key reads as 0.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	// Returns what the host registered under the name.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return UnityHost.resources.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			UnityHost.log.Add(message.ToString());
		}
	}

	// The last clip faded to is the one playing.
	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	// A named placeholder: there is no sound here.
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("AudioSource.Play " + clip.name);
		}
	}

	public class Texture2D : Object
	{
	}

	public class GUIStyle
	{
		public string name;
	}

	// Each call is recorded for the host's screen: what it draws and where.
	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture2D image)
		{
			UnityHost.Record("DrawTexture " + (image ? image.name : "null"), position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			UnityHost.Record("Label " + text, position);
		}

		// True when this frame's click, taken back through the matrix, lies in the rect; the first
		// button that takes a click uses it up.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			UnityHost.Record("Button " + style.name, position);
			if (UnityHost.click == null)
			{
				return false;
			}
			Vector2 click = UnityHost.click.Value;
			if (!position.Contains(new Vector2((click.x - matrix.m03) / matrix.m00, (click.y - matrix.m13) / matrix.m11)))
			{
				return false;
			}
			UnityHost.click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			UnityHost.gui.Add("RotateAroundPivot " + angle);
		}
	}

	// Editor only: never called at run time, so nothing is drawn or recorded.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}
