using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's part: runs one typed command and prints what happened and what the screen shows.
/// </summary>
public static class Host {

	/// <summary>
	/// frames N | click X Y | key NAME [N] | touch DX [N] | type TEXT | show
	/// </summary>
	public static void Run (string line, TextWriter output) {
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		output.WriteLine("> " + line.Trim());
		int Count (int at) { return words.Length > at ? int.Parse(words[at]) : 1; }
		switch (words[0]) {
			case "frames":
				Frames(Count(1));
				break;
			case "click":
				Input.click = new Vector2(Number(words[1]), Number(words[2]));
				Frames(1);
				break;
			case "key":
				Input.held.Add(words[1]);
				Frames(Count(2));
				break;
			case "touch":
				Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(words[1]), 0) });
				Frames(Count(2));
				break;
			case "type":
				Input.typed = line.Trim().Substring(4).TrimStart().Replace("\\b", "\b");
				Frames(1);
				break;
			case "show":
				foreach (GameObject o in Engine.Live()) {
					Renderer renderer = o.GetComponent<Renderer>();
					string look = renderer == null ? "" : " colour " + renderer.material.color + (renderer.enabled ? "" : " hidden");
					Color glow = renderer == null ? new Color() : renderer.material.GetColor("_Emission");
					if (glow.r + glow.g + glow.b > 0) look += " glow " + glow;
					output.WriteLine(o.name + " " + o.transform.position + look);
				}
				return;
			default:
				output.WriteLine("commands: frames N | click X Y | key NAME [N] | touch DX [N] | type TEXT | show");
				return;
		}
		Print(output);
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Runs frames with the input set for them, then lets it go; stops early when the game quits.
	/// </summary>
	static void Frames (int count) {
		for (int i = 0; i < count && !Engine.hasQuit; i++) Engine.Frame();
		Input.Clear();
	}

	/// <summary>
	/// Prints the events since the last print, then every GUI control of the last frame.
	/// </summary>
	public static void Print (TextWriter output) {
		foreach (string e in Engine.events) output.WriteLine(e);
		Engine.events.Clear();
		foreach (GUI.Control control in GUI.controls) output.WriteLine("  " + control);
	}
}
