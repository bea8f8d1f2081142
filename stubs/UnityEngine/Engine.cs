// Stand-in of the Unity engine's player loop, for a host program: it loads scenes through the
// host's scene builder and runs frames with the input that the host gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One thing drawn by the GUI in a frame, its rectangle in screen terms (origin top-left).</summary>
    public sealed record Drawn(string kind, Rect rect, string text)
    {
        public override string ToString() => kind + " " + rect + " \"" + text + "\"";
    }

    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        /// <summary>The last frame's drawing, in order.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();
        /// <summary>The fingers held on the screen (origin bottom-left) until the host lifts them.</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static float frameTime = 1 / 30f;
        public static bool quit;

        internal static double time;
        internal static string key;
        internal static Vector2? click;
        internal static bool anyKey;
        internal static int pendingLevel = -1;
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static Action<int> sceneBuilder;
        static int frameCount;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
            public int frame;
        }

        /// <summary>Starts afresh at time 0 and loads scene 0 through the host's scene builder.</summary>
        public static void Boot(Action<int> builder)
        {
            scene.Clear();
            drawn.Clear();
            touches.Clear();
            destroys.Clear();
            kept.Clear();
            routines.Clear();
            time = 0;
            frameCount = 0;
            quit = false;
            sceneBuilder = builder;
            Load(0);
        }

        /// <summary>A prefab: a game object kept out of the scene until Instantiate copies it in.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>One frame, with that key down and a click at that GUI point (origin top-left).</summary>
        public static void Frame(string keyDown = null, Vector2? clickAt = null)
        {
            key = keyDown;
            click = clickAt;
            anyKey = keyDown != null || clickAt != null;
            time += frameTime;
            frameCount++;
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
                if (!routine.owner || !routine.owner.gameObject.activeSelf) routines.Remove(routine);
                else if (routine.frame < frameCount && time >= routine.at) Step(routine);
            drawn.Clear();
            foreach (MonoBehaviour behaviour in Behaviours()) Send(behaviour, "OnGUI");
            key = null;
            click = null;
            anyKey = false;
            foreach (var destroy in destroys.ToArray())
                if (destroy.at <= time)
                {
                    destroys.Remove(destroy);
                    destroy.obj.destroyed = true;
                    if (destroy.obj is GameObject gameObject) scene.Remove(gameObject);
                }
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        static void Load(int level)
        {
            pendingLevel = -1;
            foreach (GameObject gameObject in scene.Where(o => !kept.Contains(o)).ToArray())
            {
                gameObject.destroyed = true;
                scene.Remove(gameObject);
            }
            Application.loadedLevel = level;
            sceneBuilder(level);
        }

        static List<MonoBehaviour> Behaviours() => scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeSelf;

        /// <summary>Calls the script's message, if it has one; what it throws is logged and the frame goes on.</summary>
        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null || !(component is MonoBehaviour behaviour) || !Live(behaviour)) return;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        static void LogException(Exception e) => Debug.Log(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);

        /// <summary>Runs the routine to its first yield now, and the rest on later frames.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frameCount;
            routines.Add(routine);
        }
    }
}
