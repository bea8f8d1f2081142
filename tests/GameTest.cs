using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the program does, in scene 0, from the scripts' static fields at their start
/// values and a prefs file of its own, with the log captured; it gives the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly (FieldInfo field, object value)[] startValues = typeof(GameControllerScript).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static))
        .Where(field => !field.IsLiteral)
        .Select(field => (field, field.GetValue(null)))
        .ToArray();

    readonly string prefsFile = Path.GetTempFileName();
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        foreach (var (field, value) in startValues)
            field.SetValue(null, value);
        PlayerPrefs.file = prefsFile;
        Console.SetError(log);
        Program.Start();
    }

    public void Dispose() => File.Delete(prefsFile);

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    /// <summary>What the last frame drew with that texture name or text, else null.</summary>
    protected static Drawn Shown(string text) => Engine.drawn.FirstOrDefault(drawn => drawn.text == text);

    protected static Drawn[] Buttons => Engine.drawn.Where(drawn => drawn.kind == "button").ToArray();

    protected static void Click(string text) => Click(Engine.drawn.First(drawn => drawn.text == text));

    protected static void Click(Drawn drawn) => Run($"click {(int)(drawn.rect.x + drawn.rect.width / 2)} {(int)(drawn.rect.y + drawn.rect.height / 2)}");

    /// <summary>From the menu into a mission by its buttons; a key then hides the help overlay.</summary>
    protected static void Mission(int number, bool hideHelp = true)
    {
        Run("wait 0.04");
        Click("missionBtn");
        if (number == 2)
            Click("arrow");
        Click("startBtn");
        Run(hideHelp ? "key Space" : "wait 0.04");
    }

    protected static Transform Tank => GameObject.Find("Player Tank").transform;

    protected static string Tip => GameObject.Find("PopupMessage").guiText.text;
}
