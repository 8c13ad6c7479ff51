// The host's run: loads a scene (MainMenue when none is named) and plays its frames on the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		// Only the first command-line argument is read; any further ones are ignored.
		Engine.Load(args.Length > 0 ? args[0] : "MainMenue");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Dropping empty entries lets repeated spaces separate words, and a blank line gives
			// no words at all, so it matches nothing and is skipped silently by the last branch.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : "";
			int frames = 1;
			float value;
			// A bare "frames" runs one frame and "frames 5" runs five; zero or a negative count
			// runs none, and an unparsable count falls through to "Not a command".
			if (command == "frames" && (words.Length == 1 || words.Length == 2 && int.TryParse(words[1], out frames)))
				for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
			else if ((command == "press" || command == "hold") && words.Length == 2)
			{
				// Both commands add to pressed, but only hold also adds to held, which release
				// then clears.
				Engine.pressed.Add(words[1]);
				if (command == "hold") Engine.held.Add(words[1]);
			}
			else if (command == "release" && words.Length == 2) Engine.held.Remove(words[1]);
			else if (command == "axis" && words.Length > 2 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				Engine.axes[string.Join(" ", words[1..^1])] = value;
			else if (command == "click" && (words.Length == 2 || words.Length == 3)) Click(words[1], words.Length == 3 ? words[2] : null);
			else if (command == "show" && words.Length == 1) Show();
			else if (words.Length > 0) Console.WriteLine("Not a command: " + line);
		}
		if (Engine.quit) Console.WriteLine("The game quit.");
	}

	// As a UI Button's On Click does: the public method of the active behaviour that has it.
	static void Click(string method, string argument)
	{
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
		{
			// DeclaredOnly skips methods inherited from base classes, so only the behaviour's own
			// type is searched.
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (info == null) continue;
			// The argument is passed only to a one-parameter method, and is null when none was
			// typed; DoNotWrapExceptions lets the method's own exception propagate unwrapped.
			info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 1 ? new object[] { argument } : null, null);
			return;
		}
		Console.WriteLine("No active behaviour has " + method);
	}

	static void Show()
	{
		Console.WriteLine(Engine.scene + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (Text text in Object.FindObjectsOfType<Text>()) Console.WriteLine(text.gameObject.name + ": " + text.text);
		foreach (Image image in Object.FindObjectsOfType<Image>()) Console.WriteLine(image.gameObject.name + ": " + image.rectTransform.rect.width);
		Console.WriteLine("canvases: " + string.Join(", ", Object.FindObjectsOfType<Canvas>().Select(c => c.gameObject.name)));
		foreach (Transform t in Object.FindObjectsOfType<Transform>().Where(t => t.tag != "Untagged")) Console.WriteLine(t.tag + " " + t.gameObject.name + " at " + t.position);
	}
}
