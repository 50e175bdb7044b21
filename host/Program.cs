/*
 * Drives the game from standard input. Main sets the save file, creates the boot objects or the
 * test object its argument names, and steps 150 frames. Each line then runs as one command until
 * input ends or a line reads quit, with another 150 frames after each command that returns true; a
 * command's exception is printed and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Plays Unity's part: the boot scene's objects (or the scene the argument names), the frames, and a player's typed commands.
static class Program
{
	/// <summary>
	/// More than the portal's 20 closing and 20 opening frames, so a command's transition finishes
	/// before the next line is read.
	/// </summary>
	const int Settle = 150;
	/// <summary>What spawn placed in the current run; like a level's objects, it ends with the run.</summary>
	static List<GameObject> placed = new List<GameObject>();

	static void Main(string[] args)
	{
		Engine.PlayerPrefsFile = Path.GetFullPath("save.prefs");
		if (args.Length > 0 && args[0] == "TestUsePABM")
			new GameObject("TestUsePABM").AddComponent<TestUsePABM>();
		else
		{
			// Any other argument is only reported, and the usual boot objects are still made.
			if (args.Length > 0)
				Console.WriteLine("no scene " + args[0]);
			new GameObject("KongregateGameObject").AddComponent<KongregateGameObject>();
			new GameObject("FPI").AddComponent<FPI>();
			new GameObject("LoadAudioController").AddComponent<LoadAudioController>();
			// Spawned objects that are still active are pooled when gameplay ends, so they don't
			// outlive their run; the list is then emptied.
			Master.caller.Listen("endGameplay", () =>
			{
				placed.Where(g => g && g.activeSelf).ToList().ForEach(g => g.GetComponent<Puppet>().Pool());
				placed.Clear();
			});
		}
		Engine.Focus(true);
		Engine.Step(Settle);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				if (Run(line.Trim())) Engine.Step(Settle);
			}
			catch (Exception e)
			{
				// Reflected handlers throw TargetInvocationException, so its inner exception is
				// the one shown.
				Console.WriteLine((e.InnerException ?? e).ToString());
			}
		}
		Engine.Pause(true);
	}

	/// <summary>Runs one command; true when frames must follow for its waits and transitions (none while the app is paused).</summary>
	static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return false;
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "click":
				UIButton button = UI.Get<UIButton>(rest);
				// An unknown button and a refused click are reported differently, and frames
				// follow either way.
				if (!button || !button.Click()) Console.WriteLine(button ? rest + " can't be clicked now" : "no button " + rest);
				return true;
			case "slide":
				// The last word is the percent and the text before the last space is the name, so
				// "slide vol music 40" slides "vol music" to 40; with no space, Substring throws.
				UI.Get<UISlider>(rest.Substring(0, rest.LastIndexOf(' '))).Slide(float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture));
				return true;
			case "key":
				// Names parse into KeyCode ignoring case; an unknown name throws and is printed.
				Engine.Hold(words.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
				return true;
			case "focus":
				Engine.Focus(rest == "on");
				return true;
			case "pause":
				Engine.Pause(rest == "on");
				return rest != "on";
			case "ads":
				// A number outside the enum parses but is not defined, so it falls through to the
				// usage text like a bad word.
				if (!Enum.TryParse(rest, true, out Supersonic.Videos videos) || !Enum.IsDefined(videos)) break;
				Supersonic.videos = videos;
				return false;
			case "frames":
				Engine.Step(int.Parse(rest));
				return false;
			case "screen":
				PrintScreen();
				return false;
			case "spawn":
				float dx = 0, dy = 0;
				// Offsets parse with the invariant culture; a wrong word count or a bad number
				// prints the usage text.
				if (words.Length != 4 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx) || !float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)) break;
				if (!(Resources.Load(words[1]) is GameObject))
				{
					Console.WriteLine("no prefab " + words[1]);
					return false;
				}
				if (!GameMaster.ingame)
				{
					Console.WriteLine("no run to place " + words[1] + " in");
					return false;
				}
				// Relative to the hero: "spawn NAME 3 -1" with the hero at 10, 2 places it at 13,
				// 1.
				Vector3 at = MainChar.instance.transform.position + new Vector3(dx, dy, 0);
				placed.Add(Puppet.instantiate(words[1], at));
				Console.WriteLine(words[1] + " placed at " + at.x.ToString("0.#", CultureInfo.InvariantCulture) + ", " + at.y.ToString("0.#", CultureInfo.InvariantCulture));
				return false;
		}
		Console.WriteLine("commands: click NAME, slide NAME PERCENT, key K..., focus on|off, pause on|off, ads ok|none|closed, frames N, screen, spawn NAME DX DY, quit");
		return false;
	}

	/// <summary>The renderer's stand-in: each shown page with its texts (and where they are) and its buttons; in a scene without pages, its shown objects.</summary>
	static void PrintScreen()
	{
		// Without pages, the active root objects not hidden by hideFlags are listed with their
		// positions.
		if (!UI.allPages.Any())
			foreach (GameObject g in Engine.AllObjects().Where(g => g.activeInHierarchy && g.transform.parent == null && g.hideFlags == HideFlags.None))
				Console.WriteLine(g.name + " at " + g.transform.position.x.ToString("0.#", CultureInfo.InvariantCulture) + ", " + g.transform.position.y.ToString("0.#", CultureInfo.InvariantCulture));
		foreach (UIPage page in UI.allPages.Where(p => p && p.gameObject.activeInHierarchy))
		{
			Console.WriteLine("[" + page.name + "]");
			// Keeps only components whose nearest page is this one, so a shown sub-page's contents
			// print under the sub-page alone.
			Component[] parts = page.GetComponentsInChildren<Component>().Where(c => c.GetComponentInParent<UIPage>() == page).ToArray();
			foreach (Component c in parts)
			{
				// A tk2dTextMesh on an object that also has a TextMesh is skipped, so its text
				// prints once.
				string text = c is TextMesh ? ((TextMesh)c).text : c is tk2dTextMesh && !c.GetComponent<TextMesh>() ? ((tk2dTextMesh)c).text : null;
				if (text != null)
					Console.WriteLine("  " + c.name + ": \"" + text.Replace("\n", "\\n") + "\" at " + c.transform.position.x.ToString("0.#", CultureInfo.InvariantCulture) + ", " + c.transform.position.y.ToString("0.#", CultureInfo.InvariantCulture) + (c is TextMesh && ((TextMesh)c).font ? " in " + ((TextMesh)c).font.name : ""));
			}
			string buttons = string.Join(", ", parts.OfType<UIButton>().Select(b => b.name));
			if (buttons.Length > 0)
				Console.WriteLine("  buttons: " + buttons);
		}
	}
}
