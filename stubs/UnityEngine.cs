// Stand-in for the Unity 4 engine (UnityEngine.dll), which no registry serves: the members the
// game's scripts call, and what a host (example/, tests) needs to drive them. No physics, no
// rendering, no layout: GUI calls are recorded, art is blank, sounds are logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // This removes a GameObject from the list at once and ignores a component, unlike
            // Unity, which destroys components too and delays destruction until after the current
            // Update loop.
            GameObject.all.Remove(obj as GameObject);
        }

        /// <summary>
        /// The cast means a component throws InvalidCastException here, unlike Unity, which accepts
        /// a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>The objects of the loaded level, and those kept from earlier ones.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public Rigidbody2D rigidbody2D;
        internal bool kept;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            rigidbody2D = rigidbody2D ?? component as Rigidbody2D;
            Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named message, public or private, on each component, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A component without the method is skipped silently, unlike Unity, whose default
            // SendMessage logs an error when no component receives the message.
            foreach (Component component in components.ToArray())
            {
                Call(component, methodName, value);
            }
        }

        private static void Call(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any tag string is accepted, and an unknown tag gives null, unlike Unity, which
            // throws for a tag that is not defined.
            return all.FirstOrDefault(g => g.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        /// <summary>A 2D turn: the position moves around point in the xy plane, by angle degrees.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double rad = angle * axis.z * Math.PI / 180;
            float dx = position.x - point.x, dy = position.y - point.y;
            position = new Vector3(point.x + (float)(dx * Math.Cos(rad) - dy * Math.Sin(rad)), point.y + (float)(dx * Math.Sin(rad) + dy * Math.Cos(rad)), position.z);
            eulerAngles = new Vector3(eulerAngles.x, eulerAngles.y, eulerAngles.z + angle * axis.z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public override string ToString()
        {
            return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")";
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 forward = new Vector3(0, 0, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString()
        {
            return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    /// <summary>Blank placeholder art: a name and a size.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Vector2 relativeVelocity;
        public Rigidbody2D rigidbody;
    }

    public class AudioSource : Component
    {
        public static AudioClip lastPlayed;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            lastPlayed = clip;
            Debug.Log("Sound: " + clip?.name + " at " + position);
        }
    }

    public static class GUI
    {
        /// <summary>What the last OnGUI pass drew: textures with their rects, labels and buttons.</summary>
        public static readonly List<(string what, Rect where)> drawn = new List<(string what, Rect where)>();

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add((image.name, position));
        }

        public static bool Button(Rect position, Texture image)
        {
            return Button(position, image, null);
        }

        /// <summary>True once for a pointer click inside position.</summary>
        public static bool Button(Rect position, Texture image, string style)
        {
            drawn.Add((image.name, position));
            if (Input.click.HasValue && position.Contains(Input.click.Value))
            {
                Input.click = null;
                return true;
            }
            return false;
        }
    }

    public static class GUILayout
    {
        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void Space(float pixels)
        {
        }

        public static bool Button(string text)
        {
            Record("[" + text + "]");
            // This returns true only when the host set pressedButton to this text, and it clears
            // the value so only the first matching button fires. Unity's button instead answers a
            // mouse click.
            bool pressed = Input.pressedButton == text;
            Input.pressedButton = pressed ? null : Input.pressedButton;
            return pressed;
        }

        public static void Label(string text)
        {
            Record(text);
        }

        public static void Label(Texture image)
        {
            Record(image.name);
        }

        private static void Record(string text)
        {
            GUI.drawn.Add((text, new Rect()));
        }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Application
    {
        /// <summary>The build settings' level names, by index.</summary>
        public static string[] levelNames = new string[0];
        public static int loadedLevel;
        public static bool isLoadingLevel;

        /// <summary>Drops every object that DontDestroyOnLoad didn't keep; the host builds the new level.</summary>
        public static void LoadLevel(int index)
        {
            GameObject.all.RemoveAll(g => !g.kept);
            loadedLevel = index;
            isLoadingLevel = true;
        }

        public static void LoadLevel(string name)
        {
            // An unknown name gives index -1, which is still loaded, unlike Unity, which logs an
            // error and loads nothing.
            LoadLevel(Array.IndexOf(levelNames, name));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public enum KeyCode
    {
        Minus,
        Period,
        Space
    }

    public static class Input
    {
        // One frame's input: keys, a pointer click in GUI pixels, the text of a GUILayout button.
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector2? click;
        public static string pressedButton;

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static void EndFrame()
        {
            keysDown.Clear();
            click = null;
            pressedButton = null;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws ArgumentException when min exceeds max, unlike Unity's
            // Mathf.Clamp, which does not throw.
            return Math.Clamp(value, min, max);
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }
}
