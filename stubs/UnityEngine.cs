// A plain stand-in of the Unity engine, not the engine: only the members that SimpleGUI calls,
// and what the host in example/ needs to play the engine's part. Scenes hold no art: textures and
// styles are blank objects with a name.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString () { return $"({x}, {y}, {width}, {height})"; }
	}

	public class Texture { public string name; }
	public class GUIStyle { public string name; }
	public class GUISkin { public GUIStyle[] customStyles; }

	public class GameObject {
		/// <summary>The objects of the loaded scene.</summary>
		public static readonly List<GameObject> all = new List<GameObject> ();
		public string name;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) { this.name = name; all.Add (this); }
		public static GameObject Find (string name) { return all.Find (o => o.name == name); }
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () { return (T) (object) components.Find (c => c is T); }
		/// <summary>Calls the method of that name, private ones too, on each component that has one.</summary>
		public void SendMessage (string methodName) {
			foreach (var component in components)
				component.Call (methodName);
		}
	}

	public class Component {
		public GameObject gameObject;
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal void Call (string methodName) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class Animation : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class MonoBehaviour : Behaviour {
		static readonly List<(MonoBehaviour script, string methodName, float due)> invokes = new List<(MonoBehaviour, string, float)> ();

		public void Invoke (string methodName, float time) { invokes.Add ((this, methodName, Time.time + time)); }
		/// <summary>Runs each Invoke that has fallen due and whose object is still in the scene.</summary>
		internal static void RunDue () {
			var due = invokes.FindAll (i => i.due <= Time.time);
			invokes.RemoveAll (i => i.due <= Time.time);
			foreach (var i in due)
				if (GameObject.all.Contains (i.script.gameObject))
					i.script.Call (i.methodName);
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float time;
		/// <summary>The host's clock: advances scaled time and runs the Invokes that fall due.</summary>
		public static void Advance (float seconds) {
			time += seconds * timeScale;
			MonoBehaviour.RunDue ();
		}
	}

	public static class Screen {
		public static int width = 1000, height = 600;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class PlayerPrefs {
		static readonly Dictionary<string, string> prefs = new Dictionary<string, string> ();
		public static string GetString (string key) { return prefs.TryGetValue (key, out var value) ? value : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
	}

	public static class AudioListener { public static float volume = 1f; }

	public enum KeyCode { None, Escape = 27 }

	public static class Input {
		/// <summary>The key down in this frame.</summary>
		public static KeyCode keyDown;
		public static bool GetKeyDown (KeyCode key) { return keyDown == key; }
	}

	public enum EventType { MouseUp, Repaint }

	public class Event {
		public static Event current;
		public EventType type;
		public Vector2 mousePosition;
	}

	public static class GUI {
		public static GUISkin skin;
		/// <summary>What the last repaint drew: a texture or style name, and the rect.</summary>
		public static readonly List<(string name, Rect rect)> drawn = new List<(string, Rect)> ();

		public static bool Button (Rect position, Texture image, GUIStyle style) { return Button (position, image.name); }
		public static bool Button (Rect position, string text, GUIStyle style) { return Button (position, style.name); }
		static bool Button (Rect position, string name) {
			DrawTexture (position, new Texture { name = name });
			return Event.current.type == EventType.MouseUp && position.Contains (Event.current.mousePosition);
		}
		public static void DrawTexture (Rect position, Texture image) {
			if (Event.current.type == EventType.Repaint)
				drawn.Add ((image.name, position));
		}
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>The build index or name that LoadLevel asked for; the host loads it at the frame's end.</summary>
		public static object levelToLoad;
		public static void LoadLevel (int index) { levelToLoad = index; }
		public static void LoadLevel (string name) { levelToLoad = name; }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		public static AndroidActivityIndicatorStyle? activityIndicatorStyle;
		public static bool activityIndicatorRunning;
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { activityIndicatorStyle = style; }
		public static void StartActivityIndicator () { activityIndicatorRunning = true; }
	}
}
