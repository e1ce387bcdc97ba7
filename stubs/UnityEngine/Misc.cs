// Stand-in for the Unity engine: input, screen, player prefs, attributes, and plain data components
// (animation, audio, camera, light, rendering).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Only two keys exist, numbered 0 and 1, unlike Unity's KeyCode, whose members carry fixed
	/// codes such as ASCII values for letters, so casts from numbers do not agree.
	/// </summary>
	public enum KeyCode { A, Escape }
	public enum TouchPhase { Began, Moved }
	public enum SystemLanguage { Arabic, Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish }

	public struct Touch
	{
		public int fingerId { get; }
		public TouchPhase phase { get; }
		public Vector2 deltaPosition { get; }
		public Touch(TouchPhase phase, Vector2 deltaPosition) { fingerId = 0; this.phase = phase; this.deltaPosition = deltaPosition; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static Touch? nextTouch, touch;

		// Host side: the key reads as pressed, and the finger as moved by delta pixels, during the
		// next frame only.
		public static void PressKey(KeyCode key) => next.Add(key);
		public static void MoveFinger(Vector2 delta) => nextTouch = new Touch(TouchPhase.Moved, delta);
		internal static void BeginFrame() { down.UnionWith(next); next.Clear(); touch = nextTouch; nextTouch = null; }
		internal static void EndFrame() { down.Clear(); touch = null; }
		internal static void Clear() { next.Clear(); down.Clear(); nextTouch = touch = null; }

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// Always false, unlike Unity, which reports a real mouse press in the frame it happens.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => false;
		public static int touchCount => touch.HasValue ? 1 : 0;
		/// <summary>
		/// The index is ignored and the one pending touch is returned, whereas Unity returns the
		/// touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) => touch.Value;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 size, unlike Unity, which reports the current window or display
		/// size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	// Kept in a text file (ARCHERY_PREFS, or LocalApplicationData/Archery/prefs.txt), saved on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string path;
		static Dictionary<string, object> Data { get { if (data == null) Reload(); return data; } }

		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteAll() { Data.Clear(); Save(); }
		static void Set(string key, object value) { Data[key] = value; Save(); }

		public static void Save()
		{
			var d = Data;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, d.Select(kv => (kv.Value is int ? "i" : "s") + "\t" +
				Escape(kv.Key) + "\t" + Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		// Host side: reads the file again, from the path the environment names now.
		public static void Reload()
		{
			data = new Dictionary<string, object>();
			if (!File.Exists(Where())) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string v = Unescape(p[2]);
				data[Unescape(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		static string Where()
		{
			path = Environment.GetEnvironmentVariable("ARCHERY_PREFS");
			if (string.IsNullOrEmpty(path))
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Archery", "prefs.txt");
			return path;
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	// AddComponent adds the required component first.
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	// Keeps its parameters; plays nothing.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
	}

	public class AudioClip : Object { }

	// Silent.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f;

		// The Camera on the first active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		// Pixels from the bottom left; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float w = h * Screen.width / Screen.height;
			if (Math.Abs(h) < 1e-6f) return new Vector3(Screen.width / 2f, Screen.height / 2f, p.z);
			return new Vector3((p.x / w + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, p.z);
		}
	}

	public class Light : Behaviour { }

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		/// <summary>
		/// The name and colour are ignored, so setting a property such as _Color leaves color
		/// unchanged, unlike Unity, where that call changes the material's colour.
		/// </summary>
		public void SetColor(string name, Color value) { }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		Material mat;
		public Material material { get => mat ?? (mat = new Material()); }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
	}
}
