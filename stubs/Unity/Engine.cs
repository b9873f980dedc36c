// Stand-in for the Unity engine (not the engine): time, application, saved preferences, resources,
// logging, random numbers, math types and the plain components the scripts touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float timeSinceLevelLoad;
	}

	public class AsyncOperation
	{
	}

	public static class Application
	{
		public static string identifier = "com.examplegames.app.real.beach.basketball.game";
		// Scenes are not rebuilt: the host sets the open scene and loading one records its name.
		public static string loadedLevelName;
		public static readonly List<string> openedURLs = new List<string>();
		static string dataPath = Path.Combine(Path.GetTempPath(), "Assembly-CSharp-data");

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}
	}

	// Kept in memory; Save writes them to a file in persistentDataPath, read back at first use.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					string file = FilePath();
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static string FilePath() { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }

		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(FilePath());
		}

		public static void Save()
		{
			File.WriteAllText(FilePath(), JsonSerializer.Serialize(Values));
		}
	}

	// Scenes and art are not written: a prefab path gives a blank placeholder named after the
	// path's last part, a sprite a blank sprite named after the path.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite { name = path };
			return (T)Load(path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		// Both bounds are included.
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Behaviour
	{
		// The camera on the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; offsets.TryGetValue(property, out v); return v; }
		public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }
		public Vector2 GetTextureScale(string property) { Vector2 v; return scales.TryGetValue(property, out v) ? v : new Vector2(1, 1); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
	}

	public class Collision
	{
		// The stand-in's own: the host builds the collision with the object that was hit.
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		// The stand-in's own record of the clips played once, for the host to read.
		public readonly List<AudioClip> playedOneShots = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { playedOneShots.Add(clip); }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
