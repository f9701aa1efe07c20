// Stand-in for Unity's engine services that the scripts call: time, input, application, camera,
// logging, random numbers, PlayerPrefs, Resources, audio, animator, renderers and attributes.
// Not Unity: output goes to standard output instead of a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            // A fixed step taken from targetFrameRate, which defaults to 60 here, giving about
            // 0.0167 seconds. Unity measures the real time between frames, and its targetFrameRate
            // defaults to -1.
            get { return 1f / Application.targetFrameRate; }
        }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static int targetFrameRate = 60;
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static void OpenURL(string _Url)
        {
            Console.WriteLine("OpenURL: " + _Url);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public enum KeyCode { Space, UpArrow }

    /// <summary>Set by the host; down and up flags last one frame.</summary>
    public static class Input
    {
        static HashSet<KeyCode> Held = new HashSet<KeyCode>(), Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();
        static bool MouseDown, MouseUp;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode _Key) { return Held.Contains(_Key); }
        public static bool GetKeyDown(KeyCode _Key) { return Down.Contains(_Key); }
        public static bool GetMouseButtonDown(int _Button) { return _Button == 0 && MouseDown; }
        public static bool GetMouseButtonUp(int _Button) { return _Button == 0 && MouseUp; }

        public static void Press(KeyCode _Key) { Held.Add(_Key); Down.Add(_Key); }
        public static void Release(KeyCode _Key) { Held.Remove(_Key); Up.Add(_Key); }
        public static void PressMouse() { MouseDown = true; }
        public static void ReleaseMouse() { MouseUp = true; }

        internal static void EndFrame()
        {
            Down.Clear();
            Up.Clear();
            MouseDown = MouseUp = false;
        }

        internal static void Reset()
        {
            Held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Finds any Camera object. Unity's Camera.main returns an enabled camera tagged
            // MainCamera.
            get { return Object.FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 _Pixels)
        {
            // A fixed scale of 0.01 that ignores the camera. For example, pixel (500, 500) maps to
            // (5, 5). Unity uses the camera's position and projection.
            return _Pixels * 0.01f;
        }
    }

    public static class Debug
    {
        public static void Log(object _Message) { Console.WriteLine(_Message); }
        public static void LogError(object _Message) { Console.WriteLine("Error: " + _Message); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run draws the same numbers. Unity starts from a varying seed.
        /// </summary>
        static System.Random Source = new System.Random(0);

        public static int Range(int _Min, int _Max) { return _Max <= _Min ? _Min : Source.Next(_Min, _Max); }
        public static float Range(float _Min, float _Max) { return _Min + (float)Source.NextDouble() * (_Max - _Min); }
        internal static void Reset() { Source = new System.Random(0); }
    }

    public static class Mathf
    {
        public static float Abs(float _Value) { return Math.Abs(_Value); }
    }

    /// <summary>Unity's defaults (0, ""); kept in the host's file when FilePath is set.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> Ints = new Dictionary<string, int>();
        static Dictionary<string, string> Strings = new Dictionary<string, string>();
        static string Path;

        public static string FilePath
        {
            get { return Path; }
            set
            {
                Path = value;
                if (Path == null || !File.Exists(Path)) return;
                var _Saved = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path));
                Ints = _Saved["Ints"].Deserialize<Dictionary<string, int>>();
                Strings = _Saved["Strings"].Deserialize<Dictionary<string, string>>();
            }
        }

        public static int GetInt(string _Key) { return Ints.TryGetValue(_Key, out int v) ? v : 0; }
        public static string GetString(string _Key) { return Strings.TryGetValue(_Key, out string v) ? v : string.Empty; }
        /// <summary>
        /// Each set writes the whole file straight away. Unity writes PlayerPrefs only on Save or
        /// when the application quits.
        /// </summary>
        public static void SetInt(string _Key, int _Value) { Ints[_Key] = _Value; Save(); }
        public static void SetString(string _Key, string _Value) { Strings[_Key] = _Value; Save(); }

        public static void DeleteAll()
        {
            Ints.Clear();
            Strings.Clear();
            Save();
        }

        static void Save()
        {
            if (Path != null) File.WriteAllText(Path, JsonSerializer.Serialize(new { Ints, Strings }));
        }

        internal static void Reset()
        {
            Path = null;
            Ints = new Dictionary<string, int>();
            Strings = new Dictionary<string, string>();
        }
    }

    /// <summary>Reads the output's Resources folder: .json/.txt, .png and .wav files.</summary>
    public static class Resources
    {
        static readonly string Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string _Path) where T : Object
        {
            string _Base = System.IO.Path.Combine(Root, _Path);
            foreach (string _Ext in new[] { ".json", ".txt", ".png", ".wav" })
            {
                if (Fits<T>(_Base + _Ext) && File.Exists(_Base + _Ext)) return Read<T>(_Base + _Ext);
            }
            return null;
        }

        public static T[] LoadAll<T>(string _Folder) where T : Object
        {
            string _Dir = System.IO.Path.Combine(Root, _Folder);
            if (!Directory.Exists(_Dir)) return new T[0];
            return Directory.GetFiles(_Dir, "*", SearchOption.AllDirectories).Where(f => Fits<T>(f))
                .OrderBy(f => f, StringComparer.Ordinal).Select(Read<T>).ToArray();
        }

        static bool Fits<T>(string _File)
        {
            string _Ext = System.IO.Path.GetExtension(_File);
            if (typeof(T) == typeof(TextAsset)) return _Ext == ".json" || _Ext == ".txt";
            if (typeof(T) == typeof(Sprite)) return _Ext == ".png";
            return typeof(T) == typeof(AudioClip) && _Ext == ".wav";
        }

        static T Read<T>(string _File) where T : Object
        {
            string _Name = System.IO.Path.GetFileNameWithoutExtension(_File);
            if (typeof(T) == typeof(TextAsset)) return new TextAsset(File.ReadAllText(_File)) { name = _Name } as T;
            if (typeof(T) == typeof(AudioClip)) return new AudioClip { name = _Name } as T;
            byte[] _Png = File.ReadAllBytes(_File);
            int Word(int i) => _Png[i] << 24 | _Png[i + 1] << 16 | _Png[i + 2] << 8 | _Png[i + 3];
            return new Sprite { name = _Name, texture = new Texture2D { name = _Name, width = Word(16), height = Word(20) } } as T;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string _Text)
        {
            text = _Text;
        }
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Writes what it plays; mute, volume (0..1), clip and Stop are kept as state.</summary>
    public class AudioSource : Behaviour
    {
        float m_Volume = 1;
        public bool mute;
        public bool isPlaying;
        public AudioClip clip;

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Math.Clamp(value, 0f, 1f); }
        }

        public void Play()
        {
            // isPlaying stays true until Stop is called. In Unity, it turns false by itself when
            // the clip ends.
            isPlaying = clip != null;
            if (clip != null) Write(clip);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip _Clip) { PlayOneShot(_Clip, 1f); }

        public void PlayOneShot(AudioClip _Clip, float _Volume)
        {
            if (_Clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else Write(_Clip);
        }

        void Write(AudioClip _Clip)
        {
            Console.WriteLine(gameObject.name + " plays " + _Clip.name + (mute ? " (muted)" : string.Empty));
        }
    }

    /// <summary>
    /// Writes each trigger. Events holds, by trigger, the length of its clip and the function the
    /// clip's end event calls on this object's components, as the host's clips define them.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, (float Length, string Function)> Events = new Dictionary<string, (float, string)>();
        readonly HashSet<string> Triggers = new HashSet<string>();
        string Playing;
        float Timer;

        public void SetTrigger(string _Name)
        {
            Triggers.Add(_Name);
            Playing = _Name;
            Timer = 0;
            Console.WriteLine(gameObject.name + " animates " + _Name);
        }

        public void ResetTrigger(string _Name) { Triggers.Remove(_Name); }

        void Update()
        {
            if (Playing == null || !Events.TryGetValue(Playing, out var _Event)) return;
            Timer += Time.deltaTime;
            if (Timer < _Event.Length) return;
            Playing = null;
            foreach (Component _Comp in gameObject.components.ToList()) Host.Call(_Comp, _Event.Function);
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string _Menu) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float _Min, float _Max) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string _Header) { } }
    public class MultilineAttribute : Attribute { public MultilineAttribute(int _Lines) { } }
}
