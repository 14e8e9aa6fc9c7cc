using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the start and the tests: loads a scene, runs frames with the input
/// of each command, and prints the state.
/// </summary>
public static class Host
{
	public static AdfurikunMovieRewardUtility.ADF_MovieStatus AdStatus = AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISHED;
	public static string Scene;

	/// <summary>Builds the scene, wakes its scripts and runs its first frame, where they Start.</summary>
	public static void Load(string name)
	{
		Engine.Clear();
		SceneManager.requested = null;
		Scenes.Build(name, AdStatus);
		Scene = name;
		Console.WriteLine("scene " + name);
		Engine.Awaken();
		Frame();
	}

	/// <summary>
	/// One frame with this input; during runs before the scripts' Update, as the event system's
	/// click does. A scene that a script asked for is loaded after the frame.
	/// </summary>
	public static void Frame(bool click = false, KeyCode? key = null, Action during = null)
	{
		Input.mouseDown = click;
		Input.mouseUp = click;
		if (key != null) Input.keys.Add(key.Value);
		Engine.RunFrame(during);
		Input.mouseDown = false;
		Input.mouseUp = false;
		Input.keys.Clear();
		if (SceneManager.requested != null) Load(SceneManager.requested);
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
	}

	/// <summary>
	/// Clicks a button whose click event runs Type.Method of that component in the loaded scene,
	/// with arg as an int, a float, a word, or the path of a GameObject.
	/// </summary>
	public static void Call(string target, string arg = null)
	{
		int dot = target.LastIndexOf('.');
		Type type = dot < 0 ? null : typeof(Host).Assembly.GetType(target.Substring(0, dot));
		object component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
		MethodInfo method = component?.GetType().GetMethod(target.Substring(dot + 1));
		if (method == null)
		{
			Console.WriteLine("no " + target + " in scene " + Scene);
			return;
		}
		object[] args;
		try
		{
			args = method.GetParameters().Select(p => Arg(p.ParameterType, arg)).ToArray();
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
		{
			Console.WriteLine("cannot call " + target + ": " + e.Message);
			return;
		}
		// As in the engine, a button that is not active in the hierarchy can't be pressed.
		GameObject pressed = (args.FirstOrDefault() as PointerEventData)?.pointerPressRaycast.gameObject ?? args.FirstOrDefault() as GameObject;
		if (pressed != null && !pressed.activeInHierarchy)
		{
			Console.WriteLine(arg + " is hidden");
			return;
		}
		Frame(true, null, () =>
		{
			try
			{
				method.Invoke(component, args);
			}
			catch (TargetInvocationException e)
			{
				Engine.Report(target, e.InnerException);
			}
		});
	}

	private static object Arg(Type type, string arg)
	{
		if (arg == null) throw new ArgumentException("it takes a " + type.Name);
		if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
		if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
		if (type == typeof(GameObject)) return Path(arg);
		if (type == typeof(PointerEventData)) return new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = Path(arg) } };
		return arg;
	}

	/// <summary>An object by the path of names from its scene root, active or not.</summary>
	public static GameObject Path(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject root = SceneManager.Roots.FirstOrDefault(r => r.name == parts[0]);
		Transform t = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
		if (t == null) throw new ArgumentException("no object " + path);
		return t.gameObject;
	}

	public static void Show()
	{
		Console.WriteLine("scene " + Scene);
		GuiManager gui = UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager;
		if (gui != null)
		{
			int[] flags = gui.LinkChangeRoom.NazoFlag;
			Console.WriteLine("room " + flags[0] + "  isMove " + gui.isMove + "  shows " + string.Join(" ", ShownChildren(gui.RoomObj[flags[0]].transform).Select(t => t.name)));
			Console.WriteLine("flags " + string.Join(" ", Enumerable.Range(1, flags.Length - 1).Where(i => flags[i] != 0).Select(i => i + "=" + flags[i])));
			Console.WriteLine("items " + string.Join(" ", gui.LinkItemBox.BoxItemNum));
		}
		foreach (GameObject go in SceneManager.AllObjects())
		{
			Text text = go.GetComponent<Text>();
			if (text != null && text.text != "") Console.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " "));
			Animator anim = go.GetComponent<Animator>();
			if (anim != null && anim.state != null) Console.WriteLine("anim " + go.name + ": " + anim.state);
			if (go.transform.localScale.x != 1f) Console.WriteLine(FormattableString.Invariant($"scale {go.name}: {go.transform.localScale.x}"));
		}
		GameObject panels = SceneManager.Roots.FirstOrDefault(r => r.name == "Panels");
		if (panels != null) Console.WriteLine("open " + string.Join(" ", ShownChildren(panels.transform).Select(t => t.name)));
		// The pictures in the open panels and the current room's puzzle layer: hints, cells, dials.
		foreach (Transform t in new[] { panels?.transform, gui?.PuzzleObj.transform }.Where(r => r != null).SelectMany(Shown))
		{
			Sprite sprite = t.GetComponent<Image>()?.sprite;
			if (sprite != null) Console.WriteLine("image " + t.parent.name + "/" + t.name + ": " + sprite.name);
		}
	}

	/// <summary>The objects under t that are shown, parents before children.</summary>
	private static IEnumerable<Transform> Shown(Transform t)
	{
		return ShownChildren(t).SelectMany(c => Shown(c).Prepend(c));
	}

	private static IEnumerable<Transform> ShownChildren(Transform t)
	{
		return t.Cast<Transform>().Where(c => c.gameObject.activeSelf);
	}
}
