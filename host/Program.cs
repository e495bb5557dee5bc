using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start: plays the Unity player's part. It builds the scenes, runs frames of simulated time
/// and routes typed taps to the game's Button handlers.
/// </summary>
public static class Program
{
	const string Usage = "commands: tap Component.Method [n] | wait seconds | show";

	public static void Main()
	{
		Scenes.Start();
		// The boot scene's first frame loads the title.
		Engine.Frame();
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
				Engine.Run(seconds);
			else if (words.Length == 1 && words[0] == "show")
				Console.WriteLine(Show());
			else if (words.Length >= 2 && words[0] == "tap")
				Tap(words[1], words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 0);
			else if (words.Length > 0)
				Console.WriteLine(Usage);
		}
	}

	// What a Button's OnClick does: calls that public method of the live component of that type.
	public static void Tap(string target, int n = 0)
	{
		string[] parts = target.Split('.');
		Type type = parts.Length == 2 ? typeof(TitleButton).Assembly.GetType(parts[0]) : null;
		MethodInfo method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
		Object component = type == null ? null : Object.FindObjectOfType(type);
		if (method == null || component == null)
		{
			Console.WriteLine("nothing to tap: " + target);
			return;
		}
		try
		{
			method.Invoke(component, method.GetParameters().Length == 1 ? new object[] { n } : null);
		}
		catch (TargetInvocationException e)
		{
			Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	// The screen in text: the scene, each enabled Text that has text, then the enabled Images.
	public static string Show()
	{
		var screen = new StringBuilder("[" + Application.loadedLevelName + "]\n");
		foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != ""))
			screen.Append(text.name + ": " + text.text.Replace("\n", " / ") + "\n");
		screen.Append("images: " + string.Join(", ", Object.FindObjectsOfType<Image>().Where(i => i.enabled).Select(i => i.name)));
		return screen.ToString();
	}
}
