using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty save, on a desktop with internet, and fails when a script threw
/// (the engine logs such an exception and goes on).
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly StringWriter errors = new StringWriter();

	static GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "escape-game-tests-" + Environment.ProcessId + ".txt"));
	}

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Screen.orientation = ScreenOrientation.Portrait;
		Host.AdStatus = AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISHED;
		Console.SetError(errors);
	}

	public void Dispose()
	{
		Assert.Equal("", errors.ToString());
	}

	protected static T Get<T>() where T : class => UnityEngine.Object.FindObjectOfType(typeof(T)) as T;

	protected static GuiManager Gui => Get<GuiManager>();

	protected static int[] Flags => Get<ChangeRoom>().NazoFlag;

	protected static ItemBox Box => Get<ItemBox>();

	protected static bool Active(string path) => Host.Path(path).activeSelf;

	/// <summary>Loads the game scene and taps through the intro until play is unlocked.</summary>
	protected static void Play()
	{
		Host.Load(Scenes.Game);
		Host.Frame(true);
		Host.Wait(0.5f);
	}

	protected static void Tap(string spot) => Host.Call("GuiManager.PushButton", "UIRoot/" + spot);

	/// <summary>Taps the current room's hotspot to that room and waits out a zoom.</summary>
	protected static void MoveTo(int room)
	{
		Tap(Flags[0] + "/" + room);
		Host.Wait(0.5f);
	}

	/// <summary>What a tap printed, with the frame after it, where some sounds come.</summary>
	protected static string TapSounds(string spot) => Printed(() =>
	{
		Tap(spot);
		Host.Frame();
	});

	protected static void Call(string target, params object[] args)
	{
		foreach (object arg in args.Length == 0 ? new object[] { null } : args) Host.Call(target, arg?.ToString());
	}

	/// <summary>What the action printed, such as the sounds it played.</summary>
	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return w.ToString();
	}
}
