// The start: plays the build list from scene 0, or the scene named or numbered in the first argument, and
// runs the commands typed on standard input (see Host).
using System;
using UnityEngine;

Scenes.Add();
PlayerPrefs.UseFile("PlayerPrefs.txt");
Engine.Load(args.Length > 0 ? args[0] : "0");
Host.Print(Console.Out);
string line;
while (!Engine.hasQuit && (line = Console.ReadLine()) != null) {
	Host.Run(line, Console.Out);
}
