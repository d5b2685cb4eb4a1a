// The example host: it plays the Unity player's part for the game's scripts. It loads scene 0, then runs
// one command a line from standard input: load N (and its first frame), wait SECONDS, tap NAME [SECONDS held],
// click NAME METHOD [ARG], key KEY, drag DX DY, pinch DISTANCE, show, quit. NAME may be a path such as Parent/Child.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Stops at the end of standard input or once Player.quit is set, which the quit command does.
	/// </summary>
	public static void Main ()
	{
		Scenes.Register();
		// Scenes.Register has to run first so that scene 0 is registered by the time it is loaded.
		Player.Load(0);
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	public static void Command (string line)
	{
		// Runs of spaces give no empty words, so a blank line yields no words and returns at once.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// A missing argument (such as "tap" alone, where w[1] is past the end), a number that does
		// not parse or an unknown command all land in the catch below, which prints the usage;
		// other exceptions are not caught here.
		try
		{
			// Invariant culture, so "0.5" means half a second whatever the machine's locale.
			float number (int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
			// Only tap and click look up an object; when Find returns null it has already printed
			// why, and the case then does nothing.
			GameObject target = w[0] == "tap" || w[0] == "click" ? Find(w[1]) : null;
			switch (w[0])
			{
				case "load": Player.Load(int.Parse(w[1])); Player.Wait(0.02f); break;
				case "wait": Player.Wait(number(1)); break;
				// Without a held time the tap lasts 0 seconds.
				case "tap": if (target) Player.Tap(target, w.Length > 2 ? number(2) : 0); break;
				case "click": if (target) Player.Click(target, w[2], w.Length > 3 ? w[3] : null); break;
				case "key": Player.Key(w[1]); break;
				case "drag": Player.Drag(number(1), number(2)); break;
				case "pinch": Player.Pinch(number(1)); break;
				case "show": Show(); break;
				case "quit": Player.quit = true; break;
				// An unknown command word is turned into a FormatException so it shares the usage
				// message.
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("commands: load N, wait SECONDS, tap NAME [SECONDS], click NAME METHOD [ARG], key KEY, drag DX DY, pinch DISTANCE, show, quit");
		}
	}

	/// <summary>
	/// The path's last name is matched against each object in Player.all, then its earlier names
	/// against the parents above it, and the first active match wins. "Names/Name_1" finds Name_1
	/// under Names wherever Names itself sits, because nothing above the first name is checked.
	/// </summary>
	public static GameObject Find (string path)
	{
		string[] names = path.Split('/');
		GameObject found = Player.all.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, names, names.Length - 1));
		if (!found) Console.WriteLine("no active object " + path);
		return found;
	}

	static bool Matches (Transform t, string[] names, int i)
	{
		// i counts down from the last name while t moves one parent up at each step; running out
		// of parents before i reaches 0 fails the match.
		return t != null && t.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));
	}

	static void Show ()
	{
		foreach (GameObject g in Player.all.Where(g => g.activeInHierarchy))
		{
			List<string> parts = g.components.Select(Describe).Where(s => s != null).ToList();
			// Both lines insert at 0, so the position ends up ahead of the scale; UI objects show
			// no position at all.
			if (!g.transform.localScale.Equals(Vector3.one)) parts.Insert(0, "scale " + g.transform.localScale);
			if (!(g.transform is RectTransform)) parts.Insert(0, "at " + g.transform.position);
			Console.WriteLine(g.name + ": " + string.Join(", ", parts));
		}
		// The game line appears only while a GameManager exists, and only the level scenes add
		// one.
		GameManager game = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		if (game) Console.WriteLine($"game: {game.GetTriggeredAction()}, found {game.objectsFound}/{game.objectsToFind}, clicks {game.totalClicks}, time {game.localtime:F1}");
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}

	/// <summary>
	/// Component types that are not listed give null, which Show drops; a CanvasRenderer is
	/// mentioned only below full alpha.
	/// </summary>
	static string Describe (Component c)
	{
		switch (c)
		{
			case Text t: return "text \"" + t.text + "\"" + Tint(t.color);
			case Image i: return "image" + (i.sprite ? " " + i.sprite.name : "") + (i.enabled ? "" : " off") + (i.fillAmount < 1 ? $" fill {i.fillAmount:F2}" : "") + Tint(i.color);
			case TextMesh m: return "text \"" + m.text + "\"";
			case SpriteRenderer r: return "sprite " + (r.sprite ? r.sprite.name : "none") + (r.enabled ? "" : " off") + Tint(r.color);
			case Collider2D col: return col.enabled ? "collider on" : "collider off";
			case Selectable b: return b.interactable ? "interactable" : "not interactable";
			case Animation a: return "animation speed " + string.Join(" ", a.states.Select(s => s.speed));
			case Animator a: return "animator " + string.Join(" ", a.parameters.Select(p => p.Key + "=" + p.Value));
			case AudioSource s: return s.playing ? "playing" : "silent";
			case CanvasGroup cg: return $"canvas alpha {cg.alpha:F2}" + (cg.interactable ? "" : " input off");
			case CanvasRenderer cr: return cr.alpha < 1 ? $"alpha {cr.alpha:F2}" : null;
			case Camera cam: return $"camera size {cam.orthographicSize:F0}";
			case GUITexture gt: return $"texture alpha {gt.color.a:F2}";
			default: return null;
		}
	}

	static string Tint (Color c)
	{
		// Opaque white, the default colour, adds nothing to the description.
		return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " " + c;
	}
}
