using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game in the Player's own scenes and plays it with the Player's commands.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
            Assert.Equal("", Player.Execute(command));
    }

    // A live object by its path, "Root/Child/Grandchild".
    protected static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = GameObject.Find(names[0])?.transform;
        foreach (string name in names[1..])
            found = found?.Find(name);
        return found?.gameObject;
    }

    protected static string Text(string path) => Find(path).GetComponent<Text>().text;

    protected static string State(string path) => Find(path).GetComponent<Animator>().State;

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
