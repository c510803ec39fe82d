using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays commands through the host, as typed, and reads the loaded scene.
/// </summary>
static class Session
{
    /// <summary>
    /// Runs the commands and gives back what the game printed meanwhile.
    /// </summary>
    public static string Run(string commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Play(new StringReader(commands));
        return output.ToString();
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The text that the object shows, or null while its Text is hidden.
    /// </summary>
    public static string Shown(string name)
    {
        var text = Find<Text>(name);
        return text.enabled ? text.text : null;
    }

    public static void TypeShownSentence()
    {
        Run("type " + Shown("Sentence"));
    }
}
