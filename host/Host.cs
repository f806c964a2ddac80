// The start: does the engine's part. It builds each scene from code (Scenes.cs), runs frames and
// passes on what a player does, read as commands from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static Host()
	{
		// Engine.Load calls Builder for every scene, so it must be set before the first Load in
		// Main; the static constructor runs before Main does.
		Engine.Builder = Scenes.Build;
	}

	public static void Main()
	{
		// This only builds the menu scene. Start waits for a frame, which comes from a later load
		// or frames command.
		Engine.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// Runs of spaces give no empty words. A blank line gives no words at all, and the empty
		// case ignores it.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// A missing word (words[1] after "frames") or a bad number throws, and the catch below
			// prints the message so the read loop goes on.
			switch (words.Length == 0 ? "" : words[0])
			{
				case "": break;
				case "load": Engine.Load(int.Parse(words[1])); Engine.Frame(); break;
				case "frames": for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(); break;
				case "click": Click(Named(words[1]), words[2], words.Length > 3 ? words[3] : null); break;
				case "move": Named(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4])); break;
				case "show": if (words.Length > 1) Show(Named(words[1])); else Show(); break;
				default: Console.WriteLine("commands: load N, frames N, click OBJECT METHOD [ARG], move OBJECT X Y Z, show [OBJECT]"); break;
			}
		}
		catch (Exception e)
		{
			// An exception thrown by a clicked method arrives wrapped by MethodInfo.Invoke, so the
			// inner exception carries the script's own message.
			Console.WriteLine((e.InnerException ?? e).Message);
		}
	}

	static GameObject Named(string name)
	{
		// Unlike GameObject.Find, this also finds inactive objects, so hidden dialogs can be shown
		// or moved.
		return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}

	// As a UI button's OnClick: a public method of a script on the object, with one argument at most.
	static void Click(GameObject target, string method, string arg)
	{
		foreach (var script in target.GetComponents<MonoBehaviour>())
		{
			// The first script in component order that has a public method of this name takes the
			// click.
			var m = script.GetType().GetMethod(method);
			if (m == null)
				continue;
			var parameters = m.GetParameters();
			// The text argument is converted to the parameter's type, so "hideBanner true" passes
			// a bool. If the argument is left out, a value-type parameter makes ChangeType throw.
			m.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(arg, parameters[0].ParameterType) });
			return;
		}
		Console.WriteLine("no public " + method + " on " + target.name);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		var active = Engine.objects.Where(o => o.activeSelf).ToList();
		Console.WriteLine("active: " + string.Join(", ", active.Select(o => o.name)));
		foreach (var o in active)
		{
			string text = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text;
			Sprite sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
			if (!string.IsNullOrEmpty(text))
				Console.WriteLine("text " + o.name + ": " + text.Replace("\n", "\\n"));
			if (sprite != null)
				Console.WriteLine("sprite " + o.name + ": " + sprite.name);
		}
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("drawn: " + string.Join(", ", GUI.drawn));
		// Repeated clips fold into one entry: for example, horn, horn, stop prints "horn x2,
		// stop". Clearing the list makes the next show name only new sounds.
		Console.WriteLine("played: " + string.Join(", ", AudioSource.played.GroupBy(c => c).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
		AudioSource.played.Clear();
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + " active " + o.activeSelf + ", position " + o.transform.position + ", rotation " + o.transform.rotation);
		Console.WriteLine("components: " + string.Join(", ", o.GetComponents<Component>().Select(c => c.GetType().Name + (c is Behaviour ? (((Behaviour)c).enabled ? " enabled" : " disabled") : ""))));
	}
}
