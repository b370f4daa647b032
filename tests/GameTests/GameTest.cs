using System;
using System.IO;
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

    // The scripts' clock (seconds since 1 January 2000, by the real clock), some seconds back.
    protected static int SecondsAgo(int seconds)
    {
        DateTime now = DateTime.Now;
        return (now - new DateTime(2000, 1, 1)).Days * 86400 + now.Hour * 3600 + now.Minute * 60 + now.Second - seconds;
    }

    // The player log (standard error) while the commands play.
    protected static string Logged(params string[] commands)
    {
        TextWriter playerLog = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            Play(commands);
        }
        finally
        {
            Console.SetError(playerLog);
        }
        return log.ToString();
    }

    // A saved game last played now, with the tutorial done, that owns these businesses with no employee.
    protected static void SavedGame(int cash, params string[] businesses)
    {
        PlayerPrefs.SetInt("PlayerCash", cash);
        PlayerPrefs.SetInt("PlayerGems", 10);
        PlayerPrefs.SetInt("None1", 1);
        PlayerPrefs.SetInt("InGameTime", SecondsAgo(0));
        PlayerPrefs.SetInt("Tutorial", 12);
        foreach (string business in businesses)
            PlayerPrefs.SetString(business, "None");
    }

    // A saved game whose Lemonade Stand is run by employee "1", with goods and LS Water on.
    protected static void SavedGameWithRunStand(int cash, int goods, int secondsAway)
    {
        SavedGame(cash);
        PlayerPrefs.SetInt("InGameTime", SecondsAgo(secondsAway));
        PlayerPrefs.SetString("Lemonade Stand", "1");
        PlayerPrefs.SetInt("Lemonade StandWage", 5);
        foreach (string good in new[] { "Lemon", "Cup", "Sugar" })
            PlayerPrefs.SetInt(good, goods);
        PlayerPrefs.SetInt("LS Water", 1);
    }
}
