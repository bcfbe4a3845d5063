// Stand-in for the Unity engine (UnityEngine), which hosts the scripts in src/ and is not rebuilt
// here. It keeps objects, components and their lifecycle, runs frames when the start asks, and holds
// what the scripts set; nothing is rendered or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>The host's frame loop: the start calls RunFrame, a new scene starts with Reset.</summary>
    public static class Engine
    {
        internal static readonly List<Component> Components = new List<Component>();
        static readonly List<MonoBehaviour> _pendingStart = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> _coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static readonly List<Object> _pendingDestroy = new List<Object>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>Every live component, in creation order.</summary>
        public static IEnumerable<Component> AllComponents => Components.Where(c => !c.destroyed);

        public static void Reset()
        {
            Components.Clear();
            _pendingStart.Clear();
            _coroutines.Clear();
            _pendingDestroy.Clear();
            QuitRequested = false;
            admob.Admob.ResetInstance();
        }

        public static void RunFrame()
        {
            foreach (MonoBehaviour b in _pendingStart.ToArray())
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
                _pendingStart.Remove(b);
                Call(b, "Start");
            }
            foreach (Component c in Components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (var routine in _coroutines.ToArray())
            {
                Step(routine.Key, routine.Value);
            }
            foreach (Object o in _pendingDestroy.ToArray()) o.DestroyNow();
            _pendingDestroy.Clear();
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); }
            _coroutines.RemoveAll(r => r.Value == routine);
            // Whatever the routine yields, it resumes next frame, and it keeps running when its
            // owner is disabled or destroyed; Unity honours waits such as WaitForSeconds and stops
            // the coroutines of deactivated or destroyed objects.
            if (more) _coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !_pendingDestroy.Contains(obj)) _pendingDestroy.Add(obj);
        }

        internal static void Activate(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            Call(b, "OnEnable");
            if (!b.started && !_pendingStart.Contains(b)) _pendingStart.Add(b);
        }

        /// <summary>Runs a lifecycle method found by name, private ones too; an exception is logged, as Unity does.</summary>
        internal static void Call(MonoBehaviour b, string method)
        {
            if (method == "Start") b.started = true;
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(b, null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                return;
            }
        }
    }

    /// <summary>
    /// There is no == overload here, so a destroyed object still compares unequal to null, while
    /// Unity's Object reports destroyed objects as equal to null.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        internal virtual void DestroyNow()
        {
            // A destroyed component is only marked and stays in its object's list, so GetComponent
            // still returns it; Unity removes it.
            destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only GameObjects can be cloned here: a component fails the cast, whereas Unity
            // clones the component's object and returns the matching component.
            return (T)(Object)Cloner.Clone((GameObject)(Object)original, parent);
        }

        public override string ToString()
        {
            // Only the name, where Unity's ToString adds the type in parentheses.
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool _active = true;
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<RectTransform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        /// <summary>Awake (the first time) and OnEnable, or OnDisable, down the active part of the hierarchy.</summary>
        internal void Propagate(bool active)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (active) Engine.Activate(b);
                else if (b.awoken) Engine.Call(b, "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject._active) child.gameObject.Propagate(active);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) Engine.Activate(b);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are searched too; Unity's GetComponentsInChildren and
            // GetComponentInChildren skip inactive objects unless asked to include them.
            List<T> found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        internal override void DestroyNow()
        {
            // No OnDisable or OnDestroy reaches the behaviours, both of which Unity calls when it
            // destroys an object.
            transform.SetParent(null);
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public int childCount => children.Count;

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component { }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>The first step runs now, then one step a frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
            return new Coroutine();
        }
    }

    /// <summary>Instantiate: copies the serialized fields, pointing references into the copied hierarchy at the copies.</summary>
    static class Cloner
    {
        /// <summary>The copy stays inactive until every field is set, so its Awake sees them, as in Unity.</summary>
        public static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                if (pair.Key is GameObject o && o != original) ((GameObject)pair.Value).SetActive(o.activeSelf);
            }
            copy.name = original.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(false);
            copy.tag = original.tag;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localScale = original.transform.localScale;
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            foreach (Component c in original.components.Skip(1))
            {
                map[c] = copy.AddComponent(c.GetType());
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Value(f.GetValue(from), map));
                }
            }
        }

        static object Value(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Value(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list) copy.Add(Value(item, map));
                return copy;
            }
            // Objects of other classes are shared by reference unless marked Serializable; Unity
            // copies only serialized data, so such a field in its clone keeps its initial value.
            if (v != null && !(v is string) && v.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(v.GetType());
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, the rate that Commands' wait assumes; Unity measures
        /// the real frame time.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        public static int Range(int min, int max) { return _random.Next(min, max); }
    }

    public enum SystemLanguage { English, Russian }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") is string path && path != ""
                ? path
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Budget");

        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Only logs; Unity opens the address in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        /// <summary>
        /// Only logs; Unity loads the named scene.
        /// </summary>
        public static void LoadLevel(string name) { Debug.Log("LoadLevel: " + name); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Only sets the flag that ends Program's loop; Unity shuts the player down.
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the data folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;
        static string _file;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (file != _file)
                {
                    _file = file;
                    _values = new Dictionary<string, string>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) _values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return _values;
            }
        }

        /// <summary>
        /// Unity keeps changes in memory until Save or quitting.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            Dictionary<string, string> values = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            File.WriteAllLines(_file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }

        public static int GetInt(string key)
        {
            return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        }

        public static float GetFloat(string key)
        {
            return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color cyan => new Color(0, 1, 1);
        public static Color magenta => new Color(1, 0, 1);
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color clear => new Color(0, 0, 0, 0);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] _pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) _pixels[y * width + x] = color;
        }

        public void Apply() { }
    }

    /// <summary>The camera: its picture is the image file named by WEBCAM_IMAGE.</summary>
    public class WebCamTexture : Texture
    {
        Color32[] _pixels = new Color32[0];

        public bool isPlaying { get; private set; }

        public void Play()
        {
            string file = Environment.GetEnvironmentVariable("WEBCAM_IMAGE");
            Debug.Log("WebCamTexture.Play: " + file);
            isPlaying = true;
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(file), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            _pixels = new Color32[width * height];
            for (int i = 0; i < _pixels.Length; i++)
                _pixels[i] = new Color32(image.Data[4 * i], image.Data[4 * i + 1], image.Data[4 * i + 2], image.Data[4 * i + 3]);
        }

        public void Stop()
        {
            Debug.Log("WebCamTexture.Stop");
            isPlaying = false;
        }

        public Color32[] GetPixels32() { return _pixels; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { _bools[name] = value; }
        public bool GetBool(string name) { return _bools.TryGetValue(name, out bool v) && v; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool mute, ignoreListenerVolume, ignoreListenerPause;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            Debug.Log(name + ": play " + clip);
            isPlaying = true;
        }

        public void Stop()
        {
            Debug.Log(name + ": stop " + clip);
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip) { Debug.Log(name + ": play one shot " + clip); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>
    /// Every path yields a clip, while Unity returns null when nothing is at the path.
    /// </summary>
    public static class Resources
    {
        /// <summary>No art ships: a blank clip named after the path.</summary>
        public static Object Load(string path) { return new AudioClip { name = path }; }
    }

    public enum TouchScreenKeyboardType { NumbersAndPunctuation, NumberPad }

    public class TouchScreenKeyboard
    {
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
        {
            Debug.Log("TouchScreenKeyboard.Open " + keyboardType + ": " + text);
            return new TouchScreenKeyboard();
        }
    }
}
