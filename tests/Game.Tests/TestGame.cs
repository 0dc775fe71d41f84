using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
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

	/// <summary>The model of the game started as the host starts it, back in the menu, reset to a fresh game.</summary>
	public static GameModel start()
	{
		if (GameModel.Instance == null) Program.start();
		GamePlay game = find<GamePlay>("GamePlay");
		if (game != null)
		{
			game.LoadMenu();
			Engine.frame();
			Engine.frame();
		}
		GameModel.Instance.reset();
		return GameModel.Instance;
	}

	/// <summary>A mission started as the chapter book starts it, after its first frame.</summary>
	public static GamePlay mission(int chapter, int mission)
	{
		start();
		DelegateManager.dispatchStartLevelEvent(chapter, mission);
		Engine.frame();
		Engine.frame();
		return find<GamePlay>("GamePlay");
	}

	/// <summary>A private member of a game class (the scripts keep their rules in private methods).</summary>
	public static object call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
	}

	public static object get(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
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
	private Process _process;
	private Task<string> _errors;
	private readonly StringBuilder _output = new StringBuilder();

	public string save { get { return File.ReadAllText(Path.Combine(dataDir, "saveDatas.xml")); } }

	/// <summary>A saved game at the given mission (its chapter open up to it), with the keys and item counts (id, count, ...).</summary>
	public HostRun prepared(int chapter, int mission, int keys, params int[] items)
	{
		run("show");
		XDocument save = XDocument.Parse(this.save);
		XElement root = save.Root;
		root.Element("chapter").Value = root.Element("chapters").Value = chapter.ToString();
		root.Element("mission").Value = mission.ToString();
		root.Element("keys").Value = keys.ToString();
		root.Element("chaptersProgresses").Elements().ElementAt(chapter - 1).Value = mission.ToString();
		for (int i = 0; i < items.Length; i += 2) item(root, items[i]).Element("count").Value = items[i + 1].ToString();
		save.Save(Path.Combine(dataDir, "saveDatas.xml"));
		return this;
	}

	public static XElement item(XElement save, int id) { return save.Element("Equipments").Elements().Single(e => (int) e.Element("id") == id); }

	/// <summary>Runs the commands (separated by ';') to the end and checks that nothing went to stderr.</summary>
	public HostRun run(string commands, string lang = "en_US.UTF-8")
	{
		start(lang);
		send(commands);
		return stop();
	}

	public HostRun start(string lang = "en_US.UTF-8")
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
		};
		info.Environment["GAME_DATA_DIR"] = dataDir;
		info.Environment["LANG"] = info.Environment["LC_ALL"] = lang;
		_output.Clear();
		_process = Process.Start(info);
		_errors = _process.StandardError.ReadToEndAsync();
		return this;
	}

	public void send(string commands)
	{
		foreach (string command in commands.Split(';')) _process.StandardInput.WriteLine(command);
		_process.StandardInput.Flush();
	}

	/// <summary>Shows the screen now and returns it.</summary>
	public string show()
	{
		send("show");
		StringBuilder screen = new StringBuilder();
		for (string line = _process.StandardOutput.ReadLine(); line != null && line != "=="; line = _process.StandardOutput.ReadLine())
			screen.AppendLine(line);
		_output.Append(screen).AppendLine("==");
		return screen.ToString();
	}

	/// <summary>Waits in steps until the screen holds the text, for at most the given seconds.</summary>
	public string waitFor(string text, int seconds)
	{
		string screen = show();
		for (int waited = 0; !screen.Contains(text) && waited < seconds; waited += 5)
		{
			send("wait 5");
			screen = show();
		}
		Assert.Contains(text, screen);
		return screen;
	}

	public HostRun stop()
	{
		send("quit");
		_process.StandardInput.Close();
		_output.Append(_process.StandardOutput.ReadToEnd());
		_process.WaitForExit();
		output = _output.ToString();
		errors = _errors.Result;
		_process.Dispose();
		Assert.True(errors == "", errors);
		return this;
	}

	/// <summary>The screen printed by the n-th show (from 0).</summary>
	public string screen(int n) { return output.Split("== screen ==")[n + 1]; }
}
