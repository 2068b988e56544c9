// Runs the start as the player would, on a command script, in a fresh load of the program (so
// every run starts from the game's first frame with its own static state), and returns what it
// printed. PlayerPrefs go to the given file, so two runs can share one phone's progress.
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameRun
{
	static readonly string GamePath = Path.Combine(AppContext.BaseDirectory, "Game.dll");

	public static string NewPrefs() { return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"); }

	/// <summary>A new prefs file holding a player's saved values, lines "type key value".</summary>
	public static string Prefs(params string[] lines)
	{
		string path = NewPrefs();
		var rows = string.Join("\n", lines).Split('\n').Where(l => l.Trim().Length > 0).Select(l => l.Contains('\t') ? l : l.Replace(' ', '\t'));
		File.WriteAllText(path, string.Concat(rows.Select(l => l + "\n")));
		return path;
	}

	/// <summary>Runs the commands (one a line); `before` may call into the fresh program first.</summary>
	public static string Run(string commands, string prefs = null, Action<Assembly> before = null)
	{
		Environment.SetEnvironmentVariable("GAME_PREFS", prefs ?? NewPrefs());
		var context = new AssemblyLoadContext("game-" + Guid.NewGuid(), true);
		var output = new StringWriter();
		TextWriter saved = Console.Out;
		Console.SetOut(output);
		try
		{
			Assembly game = context.LoadFromAssemblyPath(GamePath);
			before?.Invoke(game);
			// A run that hangs fails its test instead of the whole test run.
			var run = new Thread(() => game.GetType("Program").GetMethod("Run").Invoke(null, new object[] { new StringReader(commands) }));
			run.Start();
			if (!run.Join(TimeSpan.FromMinutes(3))) throw new TimeoutException("the start did not finish:\n" + output);
		}
		finally
		{
			Console.SetOut(saved);
			context.Unload();
		}
		return output.ToString();
	}

	/// <summary>Calls a static method of the fresh program, e.g. a test-only hook of a stand-in.</summary>
	public static object Call(Assembly game, string type, string method, params object[] args)
	{
		return game.GetType(type).GetMethod(method).Invoke(null, args);
	}
}
