using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game's host as the player would: commands in, the engine's log out, a preferences file of its own.</summary>
static class Game
{
	public static string NewPrefs(int? stages = null)
	{
		// A fresh name per call gives each test its own preferences. Without stages, only the path
		// is returned and no file is written.
		string path = Path.Combine(Path.GetTempPath(), "dooors5-test-" + Guid.NewGuid().ToString("N"));
		// The same key that SavedStages reads back, as a tab-separated line.
		if (stages != null) File.WriteAllText(path, $"Stages\t{stages}\n");
		return path;
	}

	public static int SavedStages(string prefs)
	{
		// PlayerPrefs.Path is process-wide, and the assembly runs tests one at a time, so setting
		// it here does not race another test.
		UnityEngine.PlayerPrefs.Path = prefs;
		return UnityEngine.PlayerPrefs.GetInt("Stages");
	}

	/// <summary>
	/// Plays a script in this process from a fresh load of the scene. A line "> TEXT" checks that the log since the
	/// previous check holds TEXT; "!> TEXT" that it does not. Returns the whole log.
	/// </summary>
	public static string Play(string scene, string script, string prefs)
	{
		var log = new StringWriter();
		var host = new Host(log);
		host.SetOption("--prefs", prefs);
		host.Start(scene);
		int checkedTo = 0;
		foreach (var raw in script.Split('\n'))
		{
			string line = raw.Trim();
			// "!>" does not start with ">", so it needs this separate test. It strips two
			// characters, where ">" strips one.
			bool absent = line.StartsWith("!>");
			if (line.StartsWith(">") || absent)
			{
				string since = log.ToString().Substring(checkedTo), text = line.Substring(absent ? 2 : 1).Trim();
				if (absent) Assert.DoesNotContain(text, since); else Assert.Contains(text, since);
				// Moving the mark to the end of the log means the next check sees only output
				// written after this one.
				checkedTo = log.ToString().Length;
			}
			else host.Execute(line);
		}
		return log.ToString();
	}

	public static string PlayFile(string name, string scene, string prefs) =>
		Play(scene, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "playthroughs", name + ".txt")), prefs);

	/// <summary>Runs the host in a process of its own (a fresh start of the game, statics and all).</summary>
	public static string Process(string input, params string[] args)
	{
		var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.ArgumentList.Add(typeof(Host).Assembly.Location);
		foreach (var a in args) info.ArgumentList.Add(a);
		using var process = System.Diagnostics.Process.Start(info);
		// Closing input tells the host the commands are over. The output is read to the end before
		// WaitForExit, so a full pipe cannot stall both sides.
		process.StandardInput.Write(input);
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}
}
