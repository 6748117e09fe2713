/*
 * Stand-in for Unity's value types, components and services (the engine is not rebuilt): only the
 * members that the game's scripts and the example host call. Nothing is drawn or heard; members of
 * drawing only hold their values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	// Holds Euler angles, each kept in [0, 360).
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		public static float Range(float minInclusive, float maxInclusive)
		{
			// NextDouble stays below 1, so maxInclusive itself never comes back here, unlike
			// Unity's float Range, which can return it.
			return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Player.down;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && Player.held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Player.up;
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum SystemLanguage
	{
		Chinese,
		ChineseSimplified,
		ChineseTraditional,
		English,
	}

	public static class Application
	{
		// Follows the system's UI language (LANG).
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English; }
		}
	}

	// Strings by key, kept in the file that the host names (none: in memory only).
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static string file
		{
			get { return path; }
			set
			{
				path = value;
				prefs = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			return prefs.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			if (path != null)
			{
				File.WriteAllText(path, JsonSerializer.Serialize(prefs));
			}
		}
	}

	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class Sprite : Object
	{
	}

	public class Camera : Component
	{
		/// <summary>
		/// Taken once when the camera is made; later changes to Screen don't reach it, unlike
		/// Unity, where aspect follows the screen.
		/// </summary>
		public float aspect = (float)Screen.width / Screen.height;
		public float orthographicSize = 5;

		public static Camera main
		{
			// The first active camera in creation order, not the one tagged MainCamera as in
			// Unity.
			get { return FindObjectOfType<Camera>(); }
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		internal List<BoxCollider2D> contacts = new List<BoxCollider2D>();
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Vector2 size;
	}

	public class TrailRenderer : Component
	{
		public bool enabled = true;
	}

	// A silent placeholder with a length.
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;
		bool playing;
		float playedAt;

		public void Play()
		{
			playing = true;
			playedAt = Player.time;
			Player.heard.Add(gameObject.name);
		}

		public void Stop()
		{
			playing = false;
		}

		public bool isPlaying
		{
			// The clip's length alone decides the end: pitch neither shortens nor lengthens play
			// here, unlike Unity.
			get { return playing && (clip == null || Player.time - playedAt < clip.length); }
		}
	}
}
