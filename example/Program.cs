// The example host plays the engine's part: it loads the scenes, runs the frames on typed input,
// one command a line, and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {

	/// <summary>The build's scenes by index: 0 is the main menu.</summary>
	static readonly string[] levels = { "mainmenu", "ride" };
	static Vector2 pointer;

	static void Main () {
		Load ("ride");
		for (string line; (line = Console.ReadLine ()) != null;)
			Console.Write (Run (line));
	}

	/// <summary>Runs one command and returns the state and what the last repaint drew.</summary>
	public static string Run (string line) {
		var words = line.Split (' ');
		try {
			switch (words[0]) {
			case "pref": PlayerPrefs.SetString (words[1], words.Length > 2 ? words[2] : ""); break;
			case "screen": Screen.width = int.Parse (words[1]); Screen.height = int.Parse (words[2]); break;
			case "start": Load ("ride"); Frame (null); break;
			case "key" when words[1] == "escape": Input.keyDown = KeyCode.Escape; Frame (null); break;
			case "mouse": pointer = Point (words); Frame (null); break;
			case "click": pointer = Point (words); Frame (new Event { type = EventType.MouseUp, mousePosition = pointer }); break;
			case "die": SimpleGUI.death = true; Frame (null); break;
			case "send": Send (words[1]); break;
			case "wait":
				for (var n = MathF.Round (Number (words[1]) * 60); n > 0; n--)
					Frame (null);
				break;
			default: return "unknown command: " + line + "\n";
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			return "can't read: " + line + "\n";
		}
		return State ();
	}

	/// <summary>Loads a scene as Unity does: the old scene's objects and their Invokes are gone.</summary>
	static void Load (string level) {
		GameObject.all.Clear ();
		GUI.drawn.Clear ();
		Application.loadedLevelName = level;
		if (level != "ride")
			return;
		var camera = new GameObject ("Main Camera");
		camera.AddComponent<AudioSource> ();
		var gui = camera.AddComponent<SimpleGUI> ();
		gui.skin = new GUISkin { customStyles = new[] { Style ("pause"), Style ("restart"), Style ("menu"), Style ("resume") } };
		gui.pauseBgTex = new Texture { name = "pauseBgTex" };
		gui.gameovertext = new Texture { name = "gameovertext" };
		gui.Pausebtn = new Texture { name = "Pausebtn" };
		gui.reloading = new Texture { name = "reloading" };
		new GameObject ("loopingbahn_zug1").AddComponent<Animation> ();
		Send ("Start");
	}

	static GUIStyle Style (string name) { return new GUIStyle { name = name }; }

	static Vector2 Point (string[] words) { return new Vector2 (Number (words[1]), Number (words[2])); }

	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	static void Send (string methodName) {
		foreach (var o in GameObject.all)
			o.SendMessage (methodName);
	}

	/// <summary>One frame: the clock, Update, OnGUI for the input event if any, then for the repaint.</summary>
	static void Frame (Event input) {
		Time.Advance (1f / 60);
		Send ("Update");
		Input.keyDown = KeyCode.None;
		if (input != null) {
			Event.current = input;
			Send ("OnGUI");
		}
		GUI.drawn.Clear ();
		Event.current = new Event { type = EventType.Repaint, mousePosition = pointer };
		Send ("OnGUI");
		if (Application.levelToLoad != null) {
			var level = Application.levelToLoad;
			Application.levelToLoad = null;
			Load (level as string ?? levels[(int) level]);
		}
	}

	static string State () {
		var ads = AdsManager.SharedObject ();
		var text = $"level {Application.loadedLevelName}, paused {SimpleGUI.IsPause}, death {SimpleGUI.death}, time scale {Time.timeScale}, volume {AudioListener.volume}"
			+ $", music {GameObject.Find ("Main Camera")?.GetComponent<AudioSource> ().isPlaying}, MouseLock.pause {MouseLock.pause}, mainmenu.selection {mainmenu.selection}"
			+ $", train animation {GameObject.Find ("loopingbahn_zug1")?.GetComponent<Animation> ().enabled}, banner {ads.banner}, interstitial {ads.heyzapInterstitial}"
			+ $", Unity Ads {ads.unityAdsShown}, spinner {(Handheld.activityIndicatorRunning ? $"{Handheld.activityIndicatorStyle}" : "off")}\n";
		foreach (var (name, rect) in GUI.drawn)
			text += $"  {name} {rect}\n";
		return text;
	}
}
