// Stand-in of the Unity engine (its old 4.x API), not the engine: only the members that the game's
// scripts call, each doing its work in plain .NET. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool isDestroyed => destroyed;

        /// <summary>False when null or destroyed.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.isDestroyed;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Takes the object out at the end of the frame.</summary>
        public static void Destroy(Object obj) => Destroy(obj, 0);

        /// <summary>Takes the object out once t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t) => Engine.destroys.Add((obj, Engine.time + t));

        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(Owner(target));

        /// <summary>Puts an active copy into the scene, or a copy of a component's game object, giving the copy's component.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = Owner(original);
            var copy = new GameObject(source.name + "(Clone)", false);
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Enter();
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }

        /// <summary>The active scene's components of that type, as an array of that element type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }

        static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>A new object in the loaded scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene) Enter();
        }

        public bool activeSelf => active && !destroyed;
        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));

        /// <summary>An active object of the loaded scene by that name, else null.</summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);

        public void SetActive(bool value) => active = value;

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Adds the component and those it requires; in a running scene it wakes at once.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            if (Engine.scene.Contains(this)) Engine.Send(component, "Awake");
            return component;
        }

        internal void Enter()
        {
            Engine.scene.Add(this);
            foreach (Component component in components.ToArray()) Engine.Send(component, "Awake");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

        internal override bool isDestroyed => destroyed || gameObject.destroyed;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

        /// <summary>Turns about the object's own axes, in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }
}
