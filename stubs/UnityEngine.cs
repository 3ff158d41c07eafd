// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), which no
// registry here serves. It is no engine and renders nothing: it keeps the scene's GameObjects and
// their components in memory, with the members that the game's scripts call and the few that the
// example needs to build and show the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes the GameObject out of the scene.
        public static void Destroy(Object obj)
        {
            GameObject.sceneObjects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        // The GameObjects of the one scene, in the order they were made.
        public static List<GameObject> sceneObjects = new List<GameObject>();

        List<Component> components = new List<Component>();

        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            sceneObjects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // The first component of type T or derived from it, or null.
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        // Runs the coroutine to its end, really waiting out each WaitForSeconds that it yields.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is WaitForSeconds wait)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            textures.TryGetValue(name, out Texture value);
            return value;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        IPhonePlayer,
        LinuxPlayer,
        tvOS
    }

    public static class Application
    {
        // The platform of the machine this runs on; a test may set another.
        public static RuntimePlatform platform =
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer :
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
    }

    // Kept in memory for the run: 0 and "" for a key that is not set.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    // Purchaser imports this namespace and calls nothing in it.
    public class EventSystem : MonoBehaviour
    {
    }
}
