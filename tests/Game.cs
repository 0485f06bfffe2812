using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through the real scripts, as a player typing commands would.
/// </summary>
static class Game {

	/// <summary>
	/// A fresh engine with in-memory preferences, the scene loaded, then the commands run.
	/// </summary>
	public static string Start (string scene, params string[] commands) {
		Engine.Reset();
		Scenes.Add();
		Engine.Load(scene);
		Engine.events.Clear();
		return Do(commands);
	}

	/// <summary>
	/// Runs the commands; returns the events they printed.
	/// </summary>
	public static string Do (params string[] commands) {
		StringWriter output = new StringWriter();
		foreach (string command in commands) Host.Run(command, output);
		return output.ToString();
	}

	/// <summary>
	/// From the menu, opens a scene as its buttons and the stage select do, then runs the commands.
	/// </summary>
	public static string Open (int scene, params string[] commands) {
		Do("frames 2");
		Application.LoadLevel(scene);
		return Do("frames 2") + Do(commands);
	}

	public static Transform Find (string name) {
		return GameObject.Find(name).transform;
	}

	/// <summary>
	/// Puts the launched ball just over the block (one of the top row) for a frame, then away from
	/// everything while its triggers wait out their 0.1 s.
	/// </summary>
	public static string Hit (GameObject block) {
		Transform ball = Find("Ball");
		ball.position = block.transform.position + new Vector3(0, 0.52f, 0);
		string output = Do("frames 1");
		ball.position = new Vector3(0, -0.5f, 0);
		return output + Do("frames 6");
	}

	public static GUI.Control Control (string text) {
		return GUI.controls.LastOrDefault(c => c.text == text);
	}

	/// <summary>
	/// A click in the middle of the control with this text.
	/// </summary>
	public static string Click (string text) {
		return Click(Control(text));
	}

	public static string Click (GUI.Control control) {
		Rect r = control.rect;
		return Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "click {0} {1}", r.x + r.width / 2, r.y + r.height / 2));
	}
}
