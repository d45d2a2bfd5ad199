// Stand-in of the Unity engine (not Unity): resources from the game's Resources folder (blank
// placeholders), sound sources that record what they play, renderers' materials and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>path.png gives a Texture2D sized from its header, path.ttf a Font, path.wav an AudioClip; null when none is there.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".png"))
			{
				byte[] head = File.ReadAllBytes(file + ".png");
				return new Texture2D { name = name, width = BigEndian(head, 16), height = BigEndian(head, 20) };
			}
			if (File.Exists(file + ".ttf")) return new Font { name = name };
			if (File.Exists(file + ".wav")) return new AudioClip { name = name };
			return null;
		}
		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	/// <summary>Plays nothing; records each clip it plays for the host.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; PlayOneShot(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Device.Happened("sound " + (clip == null ? "" : clip.name)); }
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>Kept in memory and, when the host names a file, saved there, one key a line.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length == 3) values[p[1]] = p[0] == "int" ? (object)int.Parse(p[2]) : p[2];
			}
		}
		static void Set(string key, object value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}
}
