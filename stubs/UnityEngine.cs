// A plain stand-in for the Unity engine, not the engine: only the members that src/ calls and that the
// console host in example/ needs to build the scenes, run the frames and see that Quit was called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal void Send(string method) {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        /// <summary>
        /// Copies the original's GameObject with all its components into the loaded scene. References
        /// between them point to the copies, assets stay shared, and a Button's listeners are not copied.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Component {
            GameObject source = original.gameObject;
            var copy = new GameObject { name = source.name, activeSelf = source.activeSelf };
            var copies = new Dictionary<object, object> { [source] = copy };
            foreach (Component component in source.components) {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Component clone in copy.components) {
                foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    object value = field.GetValue(clone);
                    if (value is UnityEvent) {
                        field.SetValue(clone, new UnityEvent());
                    } else if (value != null && copies.TryGetValue(value, out object mapped)) {
                        field.SetValue(clone, mapped);
                    }
                }
            }
            SceneManager.Join(copy);
            return (T)copies[original];
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;

        /// <summary>
        /// Added components get no calls until the GameObject is in the loaded scene.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) {
            bool enable = value && !activeSelf;
            activeSelf = value;
            if (enable) {
                Enable();
            }
        }

        internal void Enable() {
            foreach (Component component in components) {
                component.Send("OnEnable");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            return new Coroutine(routine);
        }
    }

    /// <summary>
    /// Runs at once up to its first yield, then goes on in the frame after what it yielded is done.
    /// </summary>
    public class Coroutine
    {
        IEnumerator routine;
        internal bool done;

        internal Coroutine(IEnumerator routine) {
            this.routine = routine;
            SceneManager.routines.Add(this);
            Step();
        }

        internal bool Ready => routine.Current switch {
            Coroutine other => other.done,
            WaitForSeconds wait => DateTime.Now >= wait.end,
            _ => true
        };

        internal void Step() {
            done = !routine.MoveNext();
            if (done) {
                SceneManager.routines.Remove(this);
            }
        }
    }

    public class WaitForSeconds
    {
        internal DateTime end;

        public WaitForSeconds(float seconds) {
            end = DateTime.Now.AddSeconds(seconds);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type) {
            var asset = (ScriptableObject)Activator.CreateInstance(type);
            asset.Send("OnEnable");
            return asset;
        }
    }

    public class Sprite : Object
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value) {
            ints[key] = value;
        }
    }

    /// <summary>
    /// Loads from Resources/ beside the program: a Sprite for each .png, a new ScriptableObject for each
    /// .asset, in file-name order, each named after its file.
    /// </summary>
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object {
            bool sprites = typeof(T) == typeof(Sprite);
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            return Directory.GetFiles(folder, sprites ? "*.png" : "*.asset").OrderBy(file => file, StringComparer.Ordinal).Select(file => {
                T loaded = sprites ? (T)(Object)new Sprite() : (T)(Object)ScriptableObject.CreateInstance(typeof(T));
                loaded.name = Path.GetFileNameWithoutExtension(file);
                return loaded;
            }).ToArray();
        }
    }

    public static class Application
    {
        /// <summary>
        /// The host sets it when play starts; Quit clears it.
        /// </summary>
        public static bool isPlaying = true;

        public static void Quit() {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host's code for each build index: it makes that scene's GameObjects and hands them over.
        /// </summary>
        public static Dictionary<int, Func<GameObject[]>> scenes = new Dictionary<int, Func<GameObject[]>>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        static int? next;

        /// <summary>
        /// Takes effect at the start of the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) {
            next = sceneBuildIndex;
        }

        internal static void Join(GameObject gameObject) {
            objects.Add(gameObject);
            if (gameObject.activeSelf) {
                gameObject.Enable();
            }
        }

        /// <summary>
        /// One frame: the scene asked for is made, each active script not yet started gets Start, and
        /// each routine whose wait is over goes on.
        /// </summary>
        public static void RunFrame() {
            if (next is int index) {
                next = null;
                objects.Clear();
                routines.Clear();
                foreach (GameObject gameObject in scenes[index]()) {
                    Join(gameObject);
                }
            }
            foreach (GameObject gameObject in objects.ToArray().Where(o => o.activeSelf)) {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(s => !s.started)) {
                    script.started = true;
                    script.Send("Start");
                }
            }
            foreach (Coroutine routine in routines.ToArray()) {
                if (routine.Ready) {
                    routine.Step();
                }
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) {
            calls += call;
        }

        public void Invoke() {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }

    public class TMP_InputField : UnityEngine.Component
    {
        public string text = "";
    }
}
