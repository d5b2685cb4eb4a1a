// Test helper: every test plays the example host's scenes through its own commands, one test at a time,
// since the engine stand-in is shared state.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play ()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Player.log.Clear();
		Player.quit = false;
		UnityEngine.Random.generator = new System.Random(7);
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	protected static GameObject Find (string path) { return Program.Find(path); }

	protected static T Get<T> () where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	protected static bool Logged (string text) { return Player.log.Any(line => line.Contains(text)); }
}
