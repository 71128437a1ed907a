using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new "full_scene" built by the example's own scene code.</summary>
public abstract class GameTest
{
	protected static readonly string Home = Path.Combine(Path.GetTempPath(), "robot-game-tests-" + Environment.ProcessId);

	static GameTest()
	{
		Environment.SetEnvironmentVariable("ROBOT_GAME_HOME", Home);
		Scenes.Register();
	}

	protected GameTest()
	{
		foreach (var file in Directory.GetFiles(Application.persistentDataPath)) File.Delete(file);
		Application.LoadLevel("full_scene");
		Engine.Frame();
	}

	protected static string Do(params string[] lines)
	{
		return string.Join("\n", lines.Select(Program.Do));
	}

	protected static GameObject Find(string name) { return Engine.Find(name); }

	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	/// <summary>Puts the symbols in the grid's cells in order, plays, executes and waits.</summary>
	protected static void Run(float seconds, params string[] symbols)
	{
		for (int i = 0; i < symbols.Length; i++) Do("click cell_" + i / 6 + "_" + i % 6, "click " + symbols[i]);
		Do("click btn_play", "click btn_execute", "wait " + seconds);
	}

	protected static Vector3 Position(string name) { return Find(name).transform.position; }
	protected static float Yaw(string name) { return Find(name).transform.eulerAngles.y; }

	protected static string Capture(Action action)
	{
		var old = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { action(); } finally { Console.SetOut(old); }
		return text.ToString();
	}
}
