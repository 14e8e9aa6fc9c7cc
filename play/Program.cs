using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project play [Game|Title|Inter] [--phone] [--offline] [--ad STATUS],
/// then one command a line on standard input: call Type.Method [arg], key Escape, click,
/// wait SECONDS, show.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = Scenes.Game;
		try
		{
			for (int i = 0; i < args.Length; i++)
			{
				// Flags are read before Host.Load, so the platform, reachability and ad status are
				// already set when the scene is built.
				if (args[i] == "--phone") Application.platform = RuntimePlatform.Android;
				else if (args[i] == "--offline") Application.internetReachability = NetworkReachability.NotReachable;
				else if (args[i] == "--ad") Host.AdStatus = Enum.Parse<AdfurikunMovieRewardUtility.ADF_MovieStatus>(args[++i]);
				else scene = args[i];
			}
			Host.Load(scene);
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException)
		{
			Console.Error.WriteLine(e.Message);
			Console.Error.WriteLine("usage: dotnet run --project play [Game|Title|Inter] [--phone] [--offline] [--ad FINISHED|ABORTED|...]");
			return 1;
		}

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines are skipped without an echo or the usage line.
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			string arg = words.Length > 1 ? words[1] : null;
			// "call" needs a target. A third word is passed as its argument, and any further words
			// are ignored.
			if (words[0] == "call" && arg != null) Host.Call(arg, words.Length > 2 ? words[2] : null);
			else if (words[0] == "key" && Enum.TryParse(arg, out KeyCode key)) Host.Frame(false, key);
			else if (words[0] == "click") Host.Frame(true);
			else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Host.Wait(seconds);
			else if (words[0] == "show") Host.Show();
			else Console.WriteLine("commands: call Type.Method [arg], key Escape, click, wait SECONDS, show");
		}
		return 0;
	}
}
