// Plays the engine's part: registers the scenes, loads Splash, then runs the player's commands, one a line,
// and prints what the screen shows after each.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("Splash");
Engine.Frame();
Console.WriteLine(Commands.State());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
    Console.WriteLine(Commands.Run(line));
