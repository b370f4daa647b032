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

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static string State(string name) => GameObject.Find(name).GetComponent<Animator>().State;

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
