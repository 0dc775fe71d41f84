using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(MaxParallelThreads = 2)]

/// <summary>
/// The game started in this process as the host starts it. Tests in the "game" collection share
/// it, since the game's state is static.
/// </summary>
public static class TestGame
{
	public static readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	static TestGame()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
		Engine.exceptionHandler = e => ExceptionDispatchInfo.Capture(e).Throw();
	}

	/// <summary>The model of the game started as the host starts it, reset to a fresh game.</summary>
	public static GameModel start()
	{
		if (GameModel.Instance == null) Program.start();
		GameModel.Instance.reset();
		return GameModel.Instance;
	}

	/// <summary>A component of the scene, active or not.</summary>
	public static T find<T>(string name) where T : Component
	{
		foreach (GameObject root in Engine.sceneRoots)
			foreach (T c in root.GetComponentsInChildren<T>(true))
				if (c.name == name) return c;
		return null;
	}
}

[CollectionDefinition("game")]
public class GameCollection { }

/// <summary>Runs the host program in a child process with typed commands and a fresh data folder.</summary>
public class HostRun
{
	public readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));
	public string output, errors;

	public string save { get { return File.ReadAllText(Path.Combine(dataDir, "saveDatas.xml")); } }

	public HostRun run(string commands, string lang = "en_US.UTF-8")
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
		};
		info.Environment["GAME_DATA_DIR"] = dataDir;
		info.Environment["LANG"] = lang;
		using (Process p = Process.Start(info))
		{
			p.StandardInput.Write(commands.Replace(";", "\n") + "\nquit\n");
			p.StandardInput.Close();
			var err = p.StandardError.ReadToEndAsync();
			output = p.StandardOutput.ReadToEnd();
			errors = err.Result;
			p.WaitForExit();
		}
		Assert.True(errors == "", errors);
		return this;
	}

	/// <summary>The screen printed by the n-th show (from 0).</summary>
	public string screen(int n) { return output.Split("== screen ==")[n + 1]; }
}
