// The example host: starts at "splash", runs frames, and plays each line read from standard input
// as what a player does (see README.md). End of input ends it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("splash");
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string output = Do(line);
			if (output != string.Empty) Console.WriteLine(output);
		}
	}

	/// <summary>Plays one typed line, then runs a frame (or the frames of a wait); returns what it shows.</summary>
	public static string Do(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		string name = words[0] == "click" || words[0] == "show" ? rest : words.ElementAtOrDefault(1);
		GameObject target = Engine.Objects.FirstOrDefault(o => o.name == name && (words[0] == "show" || o.activeInHierarchy));
		string output = string.Empty;
		if (!target && words[0] != "key" && words[0] != "wait") output = "no object: " + name;
		int frames = 1;
		switch (words[0])
		{
			case "click": if (target) target.SendMessage("OnClick"); break;
			case "key": Engine.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
			case "wait": frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.FrameTime); break;
			case "scroll": if (target) target.GetComponent<UIScrollBar>().scrollValue = float.Parse(words[2], CultureInfo.InvariantCulture); break;
			case "send":
				string value = string.Join(" ", words.Skip(3));
				if (target) target.SendMessage(words[2], value == "true" || value == "false" ? (object)(value == "true") : value);
				break;
			case "show":
				frames = 0;
				if (!target) break;
				output = target.name + " active=" + target.activeInHierarchy + " position=" + target.transform.position
					+ " rotation=" + target.transform.eulerAngles;
				if (target.GetComponent<UILabel>()) output += " text=" + target.GetComponent<UILabel>().text;
				if (target.GetComponent<UISprite>()) output += " sprite=" + target.GetComponent<UISprite>().spriteName;
				break;
			default: return "unknown: " + line;
		}
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
		return output;
	}
}
