using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host's commands. Engine state is static: tests run one at a time and
// each starts with no saved prefs and loads its scene afresh.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		AudioSource.played.Clear();
	}

	// Runs host commands; returns what they printed.
	protected static string Do(params string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		foreach (string command in commands)
			Host.Run(command);
		Console.SetOut(console);
		return output.ToString();
	}

	protected static GameObject Get(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	protected static bool Active(string name)
	{
		return Get(name).activeSelf;
	}

	// Level 1 completed, as a player earns 1000.
	protected static string CompleteLevel(int scene = 2)
	{
		return Do("load " + scene, "click UiCamera OkBtnClick", "click UiCamera GameOverMessage 2", "frames 80", "show");
	}
}
