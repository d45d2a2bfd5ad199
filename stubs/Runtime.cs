// Stand-in of the Unity engine (not Unity): time, screen, input, on-screen keyboard, levels, and
// Device, the frame loop that the host example and the tests drive in place of a phone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 640, height = 1100;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool pressed, wasPressed, escapeUp;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return pressed; }
		public static bool GetMouseButtonDown(int button) { return pressed && !wasPressed; }
		public static bool GetMouseButtonUp(int button) { return !pressed && wasPressed; }
		public static bool GetKeyUp(KeyCode key) { return escapeUp; }
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard opened;
		public static bool hideInput;
		public bool active;
		public string text;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			opened = new TouchScreenKeyboard { active = true, text = text };
			return opened;
		}
	}

	public static class Application
	{
		internal static string nextLevel;
		public static int targetFrameRate;
		public static string loadedLevelName { get; private set; }
		public static void LoadLevel(string name) { nextLevel = name; }
		public static void Quit() { Device.quit = true; Device.Happened("quit"); }
		public static void OpenURL(string url) { Device.Happened("url " + url); }

		/// <summary>At the end of the frame after the one that asked, so the level draws its last screen: every
		/// object goes but those kept, and the level is set up anew.</summary>
		internal static void LoadNow(string name)
		{
			if (nextLevel == name) nextLevel = null;
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (Root(go).keepOnLoad) continue;
				GameObject.all.Remove(go);
				go.SetActive(false);
				MonoBehaviour.Forget(go);
			}
			int first = GameObject.all.Count;
			Device.Happened("level " + name);
			Levels.SetUp(name);
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			foreach (MonoBehaviour script in Device.Scripts(GameObject.all.Skip(first)))
			{
				script.SendMessage("Awake");
				script.SendMessage("Main");
			}
		}
		static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }
	}

	/// <summary>The phone: the host example and the tests start it, run its frames and give it input.</summary>
	public static class Device
	{
		public const float FrameTime = 1 / 60f;
		const float FixedStep = 0.02f;
		static float fixedTime;
		static readonly List<string> happened = new List<string>();
		internal static bool quit;
		/// <summary>Where the mouse went down, in GUI pixels from the top, for the buttons' hit tests.</summary>
		internal static Vector2 pressAt;

		public static bool Quitted { get { return quit; } }
		internal static void Happened(string what) { happened.Add(what); }

		/// <summary>Starts afresh at level "startup" with the PlayerPrefs file given (none keeps them in memory).</summary>
		public static void Start(string prefsFile)
		{
			foreach (GameObject go in GameObject.all) go.SetActive(false);
			GameObject.all.Clear();
			MonoBehaviour.Forget(null);
			Application.nextLevel = null;
			happened.Clear();
			PlayerPrefs.Open(prefsFile);
			Screen.width = 640;
			Screen.height = 1100;
			Time.timeScale = 1;
			Time.time = fixedTime = 0;
			Input.pressed = Input.wasPressed = Input.escapeUp = quit = false;
			TouchScreenKeyboard.opened = null;
			Application.LoadNow("startup");
		}

		internal static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> objects)
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}
		static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts(GameObject.all))
				if (script.gameObject.activeInHierarchy) script.SendMessage(message, args);
		}

		/// <summary>One frame in Unity's order: Start, fixed steps and physics, Update, coroutines and invokes, OnGUI.</summary>
		public static void Frame()
		{
			string due = Application.nextLevel;
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts(GameObject.all))
				if (!script.started) { script.started = true; script.SendMessage("Start"); }
			while (fixedTime + FixedStep <= Time.time)
			{
				fixedTime += FixedStep;
				Send("FixedUpdate");
				Physics.Step(FixedStep);
			}
			Send("Update");
			MonoBehaviour.RunDue();
			GUI.BeginFrame();
			Send("OnGUI");
			if (due != null) Application.LoadNow(due);
			Input.wasPressed = Input.pressed;
			Input.escapeUp = false;
		}

		public static void Wait(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame(); }

		/// <summary>Puts the finger at (x, y), in pixels with y from the top, for the next frame.</summary>
		public static void Touch(float x, float y, bool down)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			if (down && !Input.pressed) pressAt = new Vector2(x, y);
			Input.pressed = down;
		}
		public static void Tap(float x, float y) { Touch(x, y, true); Frame(); Touch(x, y, false); Frame(); }
		public static void Swipe(float x1, float y1, float x2, float y2, float seconds)
		{
			int steps = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i <= steps; i++) { Touch(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, true); Frame(); }
			Touch(x2, y2, false);
			Frame();
		}
		public static void Escape() { Input.escapeUp = true; Frame(); }
		/// <summary>Types into the open keyboard, lets the game read it for a frame, and closes it.</summary>
		public static bool Type(string text)
		{
			TouchScreenKeyboard keyboard = TouchScreenKeyboard.opened;
			if (keyboard == null || !keyboard.active) return false;
			keyboard.text = text;
			Frame();
			keyboard.active = false;
			Frame();
			return true;
		}
		public static void Background() { Send("OnApplicationPause", true); Frame(); Send("OnApplicationPause", false); Frame(); }

		/// <summary>What the last frame drew.</summary>
		public static IReadOnlyList<GUI.Drawn> Drawn { get { return GUI.drawn; } }
		/// <summary>Levels loaded, URLs opened, sounds played and the quit since the last call.</summary>
		public static List<string> TakeHappened() { List<string> list = happened.ToList(); happened.Clear(); return list; }
	}
}
