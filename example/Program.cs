using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's part: registers the game's three scenes, starts scene 0, then carries out one typed
// command a line, each followed by a frame, until the input ends or the game quits.
Scenes.Register();
SceneManager.LoadScene(0);
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    Commands.Run(line);
}
