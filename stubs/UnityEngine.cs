// Stand-in for the Unity engine (UnityEngine). The host (the example or a test) sends the messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Destroy here only sends OnDestroy and leaves the object and its components usable,
        /// unlike Unity, which removes the object at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.SendMessage("OnDestroy");
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Inactive objects are searched too here, unlike Unity, whose default search skips them.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T component = this.GetComponent<T>();
            for (int i = 0; component == null && i < this.transform.children.Count; i++)
            {
                component = this.transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return component;
        }

        /// <summary>
        /// SetActive here only sets the flag, whereas Unity also affects the children and calls
        /// OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        // Calls the method of that name on every script of this object, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in this.components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return this.gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// SetParent here only adds the transform to the new parent's list and never removes it
        /// from an old parent, unlike Unity, which moves it.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public record struct Vector3(float x, float y, float z);

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }
    }

    public static class PlayerPrefs
    {
        private const string FILE = "PlayerPrefs.txt";
        private static readonly Dictionary<string, string> values = File.Exists(PlayerPrefs.FILE)
            ? File.ReadAllLines(PlayerPrefs.FILE).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return float.Parse(PlayerPrefs.GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void Save()
        {
            File.WriteAllLines(PlayerPrefs.FILE, PlayerPrefs.values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public enum SystemLanguage
    {
        Belarusian,
        Russian,
        Turkish,
        Ukrainian
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Application
    {
        /// <summary>
        /// OpenURL prints the address here instead of opening it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public class Collision2D
    {
    }

    public class Collider2D : Component
    {
    }

    public class Camera : Component
    {
        public static Camera main;
    }

    public class Canvas : Component
    {
        public Camera worldCamera;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
    }

    public class Sprite : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
