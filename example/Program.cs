// Does the engine's part for the game's scripts: builds the scenes, runs the frames, takes the
// commands typed on standard input (listed in README.md) and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
        if (Engine.quit)
            Console.WriteLine("The game quit.");
    }

    /// <summary>Starts in scene 0 with one frame run.</summary>
    public static void Start()
    {
        Engine.Boot(Scenes.Build);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "click":
                Engine.Frame(null, new Vector2(Number(words[1]), Number(words[2])));
                break;
            case "key":
                Engine.Frame(words[1]);
                break;
            case "touch":
                int taps = words.Length > 3 ? int.Parse(words[3]) : 1;
                Engine.touches.Add(new Touch { position = new Vector2(Number(words[1]), Number(words[2])), tapCount = taps });
                break;
            case "release":
                Engine.touches.Clear();
                break;
            case "wait":
                for (int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0 && !Engine.quit; frames--)
                    Engine.Frame();
                break;
            case "screen":
                Console.Write(Shown());
                break;
            case "set":
                Set(words[1], words[2]);
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    /// <summary>What the last frame showed: its drawing, the GUI textures and texts, and the objects of the scene.</summary>
    public static string Shown()
    {
        var shown = new StringBuilder();
        foreach (Drawn drawn in Engine.drawn)
            shown.AppendLine(drawn.ToString());
        GameObject[] active = Engine.scene.Where(o => o.activeSelf).ToArray();
        foreach (GameObject o in active.Where(o => o.guiTexture))
            shown.AppendLine("GUITexture " + o.name + " " + o.guiTexture.texture?.name + " " + o.guiTexture.pixelInset);
        foreach (GameObject o in active.Where(o => o.guiText))
            shown.AppendLine("GUIText " + o.name + " \"" + o.guiText.text + "\"");
        foreach (GameObject o in active)
        {
            Vector3 facing = o.transform.rotation * new Vector3(0, 0, 1);
            double turn = Math.Atan2(facing.x, facing.z) * 180 / Math.PI;
            shown.AppendLine(string.Format(CultureInfo.InvariantCulture, "object {0} at {1} turned {2:0.#}", o.name, o.transform.position, turn));
        }
        return shown.ToString();
    }

    /// <summary>Sets a public static field of the game's scripts, as the game's other scripts do.</summary>
    static void Set(string target, string value)
    {
        int dot = target.LastIndexOf('.');
        FieldInfo field = dot < 0 ? null : typeof(GameControllerScript).Assembly.GetType(target[..dot])?.GetField(target[(dot + 1)..], BindingFlags.Public | BindingFlags.Static);
        if (field == null)
            Console.WriteLine("No public static field " + target);
        else
            field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
