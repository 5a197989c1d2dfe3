// Stand-in for the Unity engine, the game's host: only the members that src/ and example/ call.
// The host's part (building scenes, calling Start, Update, OnGUI and the physics messages, feeding
// input, loading the level asked for) is left to whoever drives it: example/ or the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion {}

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
    }

    public class GUIStyle {}

    public class Object
    {
        public string name;

        // A new object in the scene, with the original's tag and copies of its components.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name) { tag = source.tag };
            foreach (var component in source.components) {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            GameObject.scene.Add(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            GameObject.scene.Remove((GameObject)obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class MonoBehaviour : Component {}

    public class Collider : Component {}

    public class Collision
    {
        public GameObject gameObject;
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene; the host fills it when it builds a scene.
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string tag = "Untagged";
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Calls the public method of that name on each component that has one.
        public void SendMessage(string methodName)
        {
            var received = false;
            foreach (var component in components.ToArray()) {
                var method = component.GetType().GetMethod(methodName, Type.EmptyTypes);
                if (method != null) {
                    method.Invoke(component, null);
                    received = true;
                }
            }
            if (!received) {
                Console.Error.WriteLine("SendMessage " + methodName + ": no component of " + name + " has it");
            }
        }
    }

    public static class Input
    {
        // The mouse buttons that went down this frame; the host fills it and clears it after the frame.
        public static readonly HashSet<int> buttonsDown = new HashSet<int>();

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown.Contains(button);
        }
    }

    public static class Application
    {
        // The level a script asked for, for the host to load; -1 when none is.
        public static int levelToLoad = -1;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }
    }

    public static class Screen
    {
        public static int width = 640, height = 480;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class GUI
    {
        // What Label drew, in order, as the stand-in renderer; the host shows and clears it each frame.
        public static readonly List<(Rect rect, string text, GUIStyle style)> labels = new List<(Rect, string, GUIStyle)>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add((position, text, style));
        }
    }
}
