// Stand-in for the Unity engine (not the engine itself): value types, device settings that the
// host sets, a physics that hits nothing, and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct LayerMask { }

	/// <summary>There are no colliders, so a ray hits nothing.</summary>
	public static class Physics
	{
		/// <summary>
		/// maxDistance and mask are ignored here, and the call always returns false with a default
		/// hit, whereas Unity tests the ray against the scene's colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, LayerMask mask)
		{
			hit = default;
			return false;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Application
	{
		/// <summary>
		/// Both are writable fields here, so tests and the host can choose a device; in Unity,
		/// platform and internetReachability are read-only properties that the device reports.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	public static class Screen
	{
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	/// <summary>
	/// Kept in the file that PLAYERPREFS_FILE names (playerprefs.txt in the working folder by
	/// default), written on every change so that the next run continues the save.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(Path))
				{
					foreach (string line in File.ReadAllLines(Path))
					{
						string[] f = line.Split('\t');
						values[f[1]] = f[0] == "int" ? int.Parse(f[2]) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
					}
				}
				return values;
			}
		}

		private static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				lines.Add((kv.Value is int ? "int" : "float") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(Path, lines);
		}

		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}
}
