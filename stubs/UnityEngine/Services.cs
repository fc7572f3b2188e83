// Stand-in for the Unity engine (not Unity): input, immediate-mode GUI, screen, time, scene loading,
// saved preferences and resources, set by the start (or a test) frame by frame. No rendering: GUI
// keeps the list of what it drew this frame. The browser and quitting only print what they would do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	// position counts y from the bottom of the screen.
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		// The frame's GUI click, in pixels with y from the top.
		public static Vector2? click;

		public static float GetAxis (string name)
		{
			float value;
			axes.TryGetValue(name, out value);
			return value;
		}

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }

		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !held.Contains(key); }
	}

	public class Texture2D : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
	}

	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();

		public static void DrawTexture (Rect position, Texture2D image) { Draw("texture " + (image ? image.name : "null"), position); }

		public static void Label (Rect position, string text, GUIStyle style) { Draw("label " + text, position); }

		public static bool Button (Rect position, Texture2D image, GUIStyle style)
		{
			Draw("button " + Name(image, style), position);
			return Clicked(position);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw("button " + (text == "" ? Name(null, style) : text), position);
			return Clicked(position);
		}

		public static bool Toggle (Rect position, bool value, string text, GUIStyle style)
		{
			Draw("toggle " + (text == "" ? Name(null, style) : text), position);
			return Clicked(position) ? !value : value;
		}

		static void Draw (string what, Rect position) { drawn.Add(what + " " + position); }

		// A control is named by its image, else its style's background, else its style.
		static string Name (Texture2D image, GUIStyle style)
		{
			var shown = image ?? style.normal.background;
			return shown ? shown.name : style.name;
		}

		// The first control under the click takes it.
		static bool Clicked (Rect position)
		{
			if (Input.click == null || !position.Contains(Input.click.Value))
				return false;
			Input.click = null;
			return true;
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static string loadedLevelName;

		// The scene is swapped at the end of the frame.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Host.next = name;
		}

		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit ()
		{
			Console.WriteLine("Application.Quit");
			Host.quit = true;
		}
	}

	// Kept in a plain key=value file that Save writes and the next run reads.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> data;

		public static void Use (string path)
		{
			file = path;
			data = null;
		}

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
					data = (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
						.Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));
				return data;
			}
		}

		public static int GetInt (string key, int defaultValue) { return Data.ContainsKey(key) ? int.Parse(Data[key]) : defaultValue; }

		public static string GetString (string key, string defaultValue) { return Data.ContainsKey(key) ? Data[key] : defaultValue; }

		public static void SetString (string key, string value) { Data[key] = value; }

		public static void Save () { File.WriteAllLines(file, Data.Select(p => p.Key + "=" + p.Value)); }
	}

	// Loads the placeholder Resources/<path>.png beside the program as a Texture2D named after the path.
	public static class Resources
	{
		public static Object Load (string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	// Stand-in for the engine's bridge to the Android ad plugin: no advert and no network. A request
	// makes an interstitial loaded; showing it prints a line and uses it up.
	public class AndroidJavaObject
	{
		bool loaded;

		public AndroidJavaObject (string className, params object[] args) { }

		public void Call (string methodName, params object[] args)
		{
			if (methodName == "playintads")
			{
				Console.WriteLine("ad plugin: interstitial requested for " + args[0]);
				loaded = true;
			}
			else if (methodName == "displayInterstitial")
			{
				Console.WriteLine("ad plugin: interstitial shown");
				loaded = false;
			}
		}

		// The plugin's one query, isInterstitialLoaded.
		public T Call<T> (string methodName, params object[] args) { return (T)(object)loaded; }
	}
}
