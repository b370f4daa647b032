// The start: does Unity's part and no more. It loads the Splash scene, runs frames of game time and
// turns typed commands into button presses, one command a line (see the README). The saved game
// (PlayerPrefs) is loaded from a file at the start and saved there at the end.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        Scenes.Register();
        Console.Write(Execute("scene Splash"));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Execute(line));
        PlayerPrefs.Save();
    }

    // Runs one command and returns what it prints.
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                return Click(rest.Split(' ', 3));
            case "wait":
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                return "";
            case "scene":
                Engine.LoadScene(rest);
                Engine.Frame();
                return "";
            case "show":
                return Show();
            case "prefs":
                StringWriter prefs = new StringWriter();
                PlayerPrefs.Write(prefs);
                return prefs.ToString();
            case "":
                return "";
            default:
                return "unknown command: " + words[0] + "\n";
        }
    }

    // A button press: the public method on the first live instance of the script, then a frame.
    static string Click(string[] words)
    {
        MonoBehaviour script = Engine.Live.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(b => b.GetType().Name == words[0]);
        if (script == null)
            return "no live " + words[0] + "\n";
        MethodInfo method = words.Length > 1 ? script.GetType().GetMethod(words[1]) : null;
        if (method == null)
            return words[0] + " has no method " + (words.Length > 1 ? words[1] : "") + "\n";
        string argument = words.Length > 2 ? words[2] : "";
        object[] arguments = method.GetParameters().Select(p => Argument(p.ParameterType, argument)).ToArray();
        try
        {
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
        catch (Exception exception)
        {
            Engine.Report(exception);
        }
        Engine.Frame();
        return "";
    }

    static object Argument(Type type, string text)
    {
        if (type == typeof(int))
            return int.Parse(text);
        if (type == typeof(GameObject))
            return GameObject.Find(text) ?? (Scenes.Prefabs.TryGetValue(text, out GameObject prefab) ? prefab : null);
        return text;
    }

    // The screen: each live object with its text and animator state, then the sounds played since the
    // last show.
    static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject gameObject in Engine.Live)
        {
            screen.Append(' ', 2 * Depth(gameObject.transform)).Append(gameObject.name);
            Text text = gameObject.GetComponent<Text>();
            if (text != null)
                screen.Append(" \"").Append(text.text).Append('"');
            Animator animator = gameObject.GetComponent<Animator>();
            if (animator != null && animator.State != null)
                screen.Append(" [").Append(animator.State).Append(']');
            screen.AppendLine();
        }
        screen.AppendLine("sounds: " + string.Join(", ", Engine.Sounds));
        Engine.Sounds.Clear();
        return screen.ToString();
    }

    static int Depth(Transform transform) => transform.parent == null ? 0 : 1 + Depth(transform.parent);
}
