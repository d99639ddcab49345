// Stand-in for the Unity engine, which can't be had here: time, screen, input, the immediate-mode
// GUI, the application and its preferences. The console host in example/ sets the input and acts
// on what the scripts ask of the application, one frame at a time.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Escape
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		WindowsPlayer,
		WindowsEditor,
		Android,
		IPhonePlayer
	}

	public enum SystemLanguage {
		English,
		Japanese
	}

	public class ExecuteInEditMode : Attribute {
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 800;
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>
	/// mousePosition counts from the bottom-left. What is down lasts for the frame the host sets it in.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonDown;
		public static string buttonDown;
		public static KeyCode? keyDown;

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseButtonDown;
		}

		public static bool GetButtonDown(string buttonName) {
			return buttonName == buttonDown;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == keyDown;
		}
	}

	public class Event {
		public static readonly Event current = new Event();

		/// <summary>
		/// The pointer counted from the top-left, as GUI rects are.
		/// </summary>
		public Vector2 mousePosition {
			get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object {
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();

		public static implicit operator GUIStyle(string name) {
			return new GUIStyle { name = name };
		}
	}

	public static class GUI {
		public static GUISkin skin;

		/// <summary>
		/// What the last OnGUI pass drew, a line each: label or button, rect, text, style name.
		/// </summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(string.Format("label {0} \"{1}\" {2}", position, text, style.name));
		}

		public static void Label(Rect position, Texture image) {
			Label(position, "", "label");
		}

		public static bool Button(Rect position, string text) {
			return Button(position, text, "button");
		}

		/// <summary>
		/// True in the frame in which mouse button 0 went down inside the rect.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add(string.Format("button {0} \"{1}\" {2}", position, text, style.name));
			return Input.GetMouseButtonDown(0) && position.Contains(Event.current.mousePosition);
		}
	}

	/// <summary>
	/// LoadLevel and Quit are recorded for the host, which acts on them after the frame.
	/// </summary>
	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName = "";
		public static string levelToLoad;
		public static bool quitRequested;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}

		public static void Quit() {
			quitRequested = true;
		}
	}

	/// <summary>
	/// Kept in memory, for the run.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The Android side, the game's Java activity and its ad, game-feed, leaderboard, achievement,
	/// web-view and share services, is not rebuilt: each call writes a line and does nothing else.
	/// </summary>
	public class AndroidJavaObject {
		public void Call(string methodName, params object[] args) {
			Console.WriteLine("android " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
		}

		public FieldType GetStatic<FieldType>(string fieldName) {
			return (FieldType)(object)new AndroidJavaObject();
		}
	}
}

namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt(string value) {
			return int.Parse(value);
		}
	}
}
