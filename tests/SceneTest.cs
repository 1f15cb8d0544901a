using UnityEngine;
using Xunit;

// The engine stand-in's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared PlayerPrefs and a fresh round count, and plays through the example's commands.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Reaction_Time.nb_try = 1;
    }

    protected static string Run(string command)
    {
        return Program.Run(command);
    }

    protected static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<GUIText>().text;
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
