// Stand-in for the Unity engine (not the engine itself): the frame loop that the host runs,
// coroutines, game time, input and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// The host calls Clear, builds a scene, then calls Awaken once and RunFrame for each frame.
	/// Script messages are private methods, reached by name as the engine does.
	/// </summary>
	public static class Engine
	{
		private static bool loading;
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>Forgets the loaded scene so that the host can build the next one.</summary>
		public static void Clear()
		{
			SceneManager.roots.Clear();
			behaviours.Clear();
			coroutines.Clear();
			loading = true;
		}

		/// <summary>Awake and OnEnable for every script on an active object of the new scene.</summary>
		public static void Awaken()
		{
			loading = false;
			foreach (MonoBehaviour b in Behaviours()) Wake(b);
		}

		internal static void Enable(GameObject go)
		{
			if (loading) return;
			foreach (MonoBehaviour b in Behaviours(go)) Wake(b);
		}

		private static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			Send(b, "OnEnable");
		}

		/// <summary>
		/// One frame of Time.deltaTime: Start (once), the host's events (a button's click), Update,
		/// the coroutines that are due, then LateUpdate, each on the scripts of active objects.
		/// </summary>
		public static void RunFrame(Action events = null)
		{
			Time.frameCount++;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			events?.Invoke();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.Due) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Behaviours()) Send(b, "LateUpdate");
		}

		/// <summary>The scripts on active objects (under root, when given), in the order they were added.</summary>
		private static List<MonoBehaviour> Behaviours(GameObject root = null)
		{
			return behaviours.FindAll(b => b.gameObject.activeInHierarchy && (root == null || Under(b.transform, root.transform)));
		}

		private static bool Under(Transform t, Transform root)
		{
			for (; t != null; t = t.parent)
			{
				if (t == root) return true;
			}
			return false;
		}

		private static void Send(MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Report(b.GetType().Name + "." + message, e.InnerException);
			}
		}

		/// <summary>As the engine does, an exception in a script is logged and the frame goes on.</summary>
		public static void Report(string where, Exception e)
		{
			Console.Error.WriteLine("error in " + where + ": " + e.GetType().Name + ": " + e.Message);
		}
	}

	public sealed class Coroutine
	{
		private readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private int resumeFrame;
		private double resumeTime;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due => !done && Time.frameCount >= resumeFrame && Time.now >= resumeTime - 1e-6;

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				done = true;
				Engine.Report(owner.GetType().Name + " coroutine", e);
				return;
			}
			if (done) return;
			// null or a number waits one frame; WaitForSeconds waits game time.
			resumeFrame = Time.frameCount + 1;
			resumeTime = routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60f;
		internal static double now;
		internal static int frameCount;
	}

	public enum KeyCode { Escape }

	/// <summary>What the host set for the current frame.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static bool mouseUp;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();

		/// <summary>The scene a script asked for, which the host builds after the frame.</summary>
		public static string requested;

		public static void LoadScene(string name) => requested = name;

		/// <summary>The scene's root objects, active or not, in order.</summary>
		public static IEnumerable<GameObject> Roots => roots.ToArray();

		/// <summary>Every object that is active in the hierarchy, parents before children.</summary>
		public static List<GameObject> AllObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots) Collect(root.transform, list);
			return list;
		}

		private static void Collect(Transform t, List<GameObject> list)
		{
			if (!t.gameObject.activeSelf) return;
			list.Add(t.gameObject);
			foreach (Transform c in t.Children) Collect(c, list);
		}
	}
}
