// Stand-in for the Unity engine (not the engine itself): objects, the hierarchy and components,
// with only the members that the game's scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The first active component of that type in the loaded scene, else null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in SceneManager.AllObjects())
			{
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		/// <summary>Adds the object to the loaded scene's roots; a RectTransform type gives it one.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			SceneManager.roots.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Activating sends Awake (first time) and OnEnable to the scripts it wakes.</summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Enable(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t) list.Add(t);
			}
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			return c;
		}

		/// <summary>An active object of that name in the loaded scene, else null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in SceneManager.AllObjects())
			{
				if (go.name == name) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Positions compose by translation only (there is no renderer to need more): a child's world
	/// position is its parent's plus its local one.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get { return parent == null ? localPosition : Add(parent.position, localPosition, 1f); }
			set { localPosition = parent == null ? value : Add(value, parent.position, -1f); }
		}

		private static Vector3 Add(Vector3 a, Vector3 b, float sign)
		{
			return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
		}

		public int childCount => children.Count;

		/// <summary>A direct child by name, or a path of names separated by "/"; null when absent.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		/// <summary>Keeps the world position and becomes the last child (or a scene root).</summary>
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (parent == null) SceneManager.roots.Remove(gameObject);
			else parent.children.Remove(this);
			parent = p;
			if (p == null) SceneManager.roots.Add(gameObject);
			else p.children.Add(this);
			position = world;
		}

		private List<Transform> Siblings => parent.children;

		public int GetSiblingIndex() => Siblings.IndexOf(this);

		public void SetSiblingIndex(int index)
		{
			Siblings.Remove(this);
			Siblings.Insert(Math.Min(index, Siblings.Count), this);
		}

		public void SetAsLastSibling() => SetSiblingIndex(Siblings.Count);

		internal IEnumerable<Transform> Children => children;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; the frames go on with the rest.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			routine.done = true;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 pos) => new Ray(pos, new Vector3(0f, 0f, 1f));
	}

	/// <summary>Keeps the state last asked for; nothing is animated.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public float normalizedTime;

		public void Play(string stateName, int layer, float time)
		{
			state = stateName;
			normalizedTime = time;
		}

		public void CrossFade(string stateName, float duration, int layer, float time) => Play(stateName, layer, time);
	}

	/// <summary>Prints what it plays, so a run shows each sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public void Play() => Console.WriteLine("music " + clip.name);

		public void PlayOneShot(AudioClip sound, float volume) => Console.WriteLine(FormattableString.Invariant($"sound {sound.name} {volume}"));
	}
}
