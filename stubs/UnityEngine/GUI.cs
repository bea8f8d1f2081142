// Stand-in of the Unity engine's immediate-mode GUI and art (old 4.x API): nothing is rendered;
// each frame's drawing is recorded in Engine.drawn, and buttons answer the frame's click.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        static Vector2 origin;
        static readonly Stack<Vector2> groups = new Stack<Vector2>();

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image) Record("texture", position, image.name);
            else Debug.Log("Warning: GUI.DrawTexture was given no texture");
        }

        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>True in the frame of a click inside the button; the first button that takes a click uses it up.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Record("button", position, text);
            if (Engine.click is Vector2 click && onScreen.Contains(click))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, text);

        public static void Box(Rect position, string text) => Record("box", position, text);

        public static void Box(Rect position, string text, GUIStyle style) => Record("box", position, text);

        /// <summary>Until EndGroup, what is drawn and clicked is shifted by the group's corner.</summary>
        public static void BeginGroup(Rect position)
        {
            groups.Push(origin);
            origin = new Vector2(origin.x + position.x, origin.y + position.y);
        }

        public static void EndGroup() => origin = groups.Pop();

        static Rect Record(string kind, Rect position, string text)
        {
            var onScreen = new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
            Engine.drawn.Add(new Drawn(kind, onScreen, text));
            return onScreen;
        }
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles;
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public static class Resources
    {
        /// <summary>A texture named after the file of that name in the game's Resources folder, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
            return found && systemTypeInstance.IsAssignableFrom(typeof(Texture2D)) ? new Texture2D { name = path } : null;
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset { get; set; }
    }

    public class GUIText : Behaviour
    {
        public string text;
        public int fontSize;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class CharacterController : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Debug.Log(gameObject.name + " plays " + (clip ? clip.name : "no clip"));
    }
}
