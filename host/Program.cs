// The start: does Unity's part for the game. It registers the scenes and prefabs with the
// stand-in, loads the main menu, and then runs frames and the player's commands, one a line:
// click NAME, scroll NAME VALUE, drag X1 Y1 X2 Y2, tap X Y, wait SECONDS, show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main()
	{
		Engine.exceptionHandler = e => Console.Error.WriteLine("Exception: " + e);
		start();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			if (!run(words)) Console.WriteLine("? " + line);
		}
		Engine.quit();
		return 0;
	}

	/// <summary>What Unity does at the start: the scenes and prefabs, the first scene and its first frame.</summary>
	public static void start()
	{
		Engine.registerScene(0, MainMenuScene.build);
		Engine.registerScene(1, GamePlayScene.build);
		Engine.build(GamePlayScene.registerPrefabs);
		Engine.loadScene(0);
		Engine.frame();
	}

	private static float number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	private static bool run(string[] w)
	{
		switch (w[0])
		{
			case "click" when w.Length == 2:
			{
				Button button = find<Button>(w[1]);
				if (button == null) return false;
				try { button.onClick.Invoke(); }
				catch (Exception e) { Debug.LogException(e); }
				Engine.frame();
				return true;
			}
			case "scroll" when w.Length == 3:
			{
				Scrollbar bar = find<Scrollbar>(w[1]);
				if (bar == null) return false;
				try { bar.value = number(w[2]); }
				catch (Exception e) { Debug.LogException(e); }
				Engine.frame();
				return true;
			}
			case "drag" when w.Length == 5:
			{
				Vector3 from = new Vector3(number(w[1]), number(w[2])), to = new Vector3(number(w[3]), number(w[4]));
				Input.press(from);
				Engine.frame();
				for (int i = 1; i <= 5; i++)
				{
					Input.mousePosition = from + (to - from) * (i / 5f);
					Engine.frame();
				}
				Input.release(to);
				Engine.frame();
				return true;
			}
			case "tap" when w.Length == 3:
			{
				Vector3 at = new Vector3(number(w[1]), number(w[2]));
				Input.press(at);
				Engine.frame();
				Input.release(at);
				Engine.frame();
				return true;
			}
			case "wait" when w.Length == 2:
				for (int i = (int) Math.Round(number(w[1]) * 60); i > 0; i--) Engine.frame();
				return true;
			case "show" when w.Length == 1:
				show();
				return true;
		}
		return false;
	}

	/// <summary>What is on screen, in the scene's order: active texts and buttons, and active tagged objects that have a collider.</summary>
	private static List<Component> screen()
	{
		List<Component> list = new List<Component>();
		foreach (GameObject root in Engine.sceneRoots)
			foreach (Component c in root.GetComponentsInChildren<Component>())
				if (c.gameObject.activeInHierarchy && (c is Text text && text.enabled || c is Button button && button.enabled || c is Scrollbar
					|| c is Collider2D && c.tag != "Untagged"))
					list.Add(c);
		return list;
	}

	/// <summary>The object NAME on screen, or NAME#k: the k-th of several that share the name.</summary>
	private static T find<T>(string spec) where T : Component
	{
		string[] parts = spec.Split('#');
		T[] found = screen().OfType<T>().Where(c => c.name == parts[0]).ToArray();
		int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		return k >= 1 && k <= found.Length ? found[k - 1] : null;
	}

	/// <summary>
	/// Prints the screen: texts as name: text (a shared name gets its parent's name before it),
	/// buttons as [name] ([name#k] where several share it), scrollbars as name = value, and tagged
	/// objects as tag name @ x,y.
	/// </summary>
	private static void show()
	{
		List<Component> all = screen();
		Dictionary<string, int> seen = new Dictionary<string, int>();
		Console.WriteLine("== screen ==");
		foreach (Component c in all)
		{
			int shared = all.Count(o => o.GetType() == c.GetType() && o.name == c.name);
			if (c is Text text)
				Console.WriteLine((shared > 1 ? c.transform.parent.name + "/" : "") + c.name + ": " + text.text.Replace("\n", " | "));
			else if (c is Button)
			{
				seen[c.name] = seen.TryGetValue(c.name, out int k) ? k + 1 : 1;
				Console.WriteLine("[" + c.name + (shared > 1 ? "#" + seen[c.name] : "") + "]");
			}
			else if (c is Scrollbar bar)
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1:0.00}", c.name, bar.value));
			else
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} @ {2:0.00},{3:0.00}", c.tag, c.name, c.transform.position.x, c.transform.position.y));
		}
		Console.WriteLine("==");
	}
}
