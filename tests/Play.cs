using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as its commands do.
/// </summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    /// <summary>
    /// Runs the commands and returns what the game printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Commands.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static void Scene(int index)
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// From the main menu: the girl picked on the carousel, then that level played.
    /// </summary>
    public static void Level(int level, int girl = 0)
    {
        Scene(1);
        Run("click Home SwitchNextMenu LevelSelection", "touch 1 1 1 1", "click LevelSelection SelectChacter " + girl, "click LevelSelection PlayLevel " + level);
    }

    public static GameObject Find(string name)
    {
        return Commands.Find(name);
    }

    public static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }
}
