// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), its frame loop, coroutines and scene loading. Not Unity: a plain
// stand-in that lets the game's scripts run, with the semantics listed in the README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs scripts on a tree of game objects. Creating, activating, reparenting, adding to or
    /// instantiating objects wakes their behaviours through Host. Host.Frame then runs pending
    /// Starts, Updates, ready coroutines, queued destroys and a pending scene load, in that order.
    /// Each behaviour's awoken and started flags, and Host's lists, are the state that every step
    /// shares and checks.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object _Obj)
        {
            // Only a GameObject can be passed here: a component throws InvalidCastException,
            // whereas Unity removes just that component.
            Host.DestroyQueue.Add((GameObject)_Obj);
        }

        /// <summary>
        /// A component throws InvalidCastException here, whereas Unity keeps the component's game
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object _Obj)
        {
            ((GameObject)_Obj).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject _Obj in Host.Objects)
            {
                if (!_Obj.activeInHierarchy) continue;
                foreach (Component _Comp in _Obj.components)
                {
                    if (_Comp is T _Found) return _Found;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the object, its children and components; fields that pointed inside the original
        /// point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject _Original, Vector3 _Position, Quaternion _Rotation)
        {
            var _Map = new Dictionary<Object, Object>();
            GameObject _Copy = Copy(_Original, null, _Map);
            foreach (Object _New in _Map.Values)
            {
                if (!(_New is Component _Comp) || _Comp is Transform) continue;
                for (Type t = _Comp.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(_Comp) is Object _Old && _Map.TryGetValue(_Old, out Object _Mapped)) f.SetValue(_Comp, _Mapped);
                    }
                }
            }
            // The rotation argument is ignored, unlike Unity, which applies it to the copy.
            _Copy.transform.position = _Position;
            Host.Wake(_Copy);
            return _Copy;
        }

        static GameObject Copy(GameObject _Src, Transform _Parent, Dictionary<Object, Object> _Map)
        {
            // Every copied child also gets "(Clone)" appended here, whereas Unity renames only the
            // root.
            var _Dst = new GameObject(_Src.name + "(Clone)") { activeSelf = _Src.activeSelf };
            _Map[_Src] = _Dst;
            _Map[_Src.transform] = _Dst.transform;
            _Dst.transform.localPosition = _Src.transform.localPosition;
            _Dst.transform.localScale = _Src.transform.localScale;
            if (_Parent != null) _Dst.transform.SetParent(_Parent);
            foreach (Component _Comp in _Src.components)
            {
                if (_Comp is Transform) continue;
                // MemberwiseClone is shallow, so lists and arrays stay shared with the original,
                // whereas Unity gives the copy its own serialized lists.
                var _Clone = (Component)_Comp.MemberwiseClone();
                _Clone.gameObject = _Dst;
                if (_Clone is Behaviour b) b.started = b.awoken = false;
                _Dst.components.Add(_Clone);
                Host.Behaviours.Add(_Clone);
                _Map[_Comp] = _Clone;
            }
            foreach (Transform _Child in _Src.transform.children) Copy(_Child.gameObject, _Dst.transform, _Map);
            return _Dst;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string _Name)
        {
            name = _Name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Objects.Add(this);
        }

        public bool active
        {
            get { return activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool _Value)
        {
            // Deactivating calls no OnDisable here, unlike Unity.
            if (activeSelf == _Value) return;
            bool _Was = activeInHierarchy;
            activeSelf = _Value;
            if (!_Was && activeInHierarchy) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var _Comp = new T { gameObject = this };
            Host.FillSerialized(_Comp);
            components.Add(_Comp);
            Host.Behaviours.Add(_Comp);
            if (activeInHierarchy && _Comp is Behaviour b) Host.Wake(new[] { b });
            return _Comp;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                bool _Was = m_Enabled;
                m_Enabled = value;
                // Setting enabled to false calls no OnDisable here, unlike Unity.
                if (!_Was && value && awoken && gameObject.activeInHierarchy) Host.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object _Message)
        {
            Debug.Log(_Message);
        }

        public Coroutine StartCoroutine(IEnumerator _Routine)
        {
            var _Coroutine = new Coroutine { Owner = this, Routine = _Routine };
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return _Coroutine;
            }
            Host.Step(_Coroutine);
            return _Coroutine;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // Parent scale and rotation are ignored here; Unity applies both.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Keeps the world position; null detaches.</summary>
        public void SetParent(Transform _Parent)
        {
            Vector3 _World = position;
            bool _Was = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parent = _Parent;
            _Parent?.children.Add(this);
            position = _World;
            if (!_Was && gameObject.activeInHierarchy) Host.Wake(gameObject);
        }

        public void Rotate(float _X, float _Y, float _Z)
        {
            // Adds to each Euler angle modulo 360, so negative sums stay negative; Unity rotates
            // by quaternion and reports angles from 0 to 360.
            eulerAngles = new Vector3((eulerAngles.x + _X) % 360f, (eulerAngles.y + _Y) % 360f, (eulerAngles.z + _Z) % 360f);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal int Frame;
    }

    public class WaitForSeconds
    {
        internal double Until;

        public WaitForSeconds(float _Seconds)
        {
            Until = Host.Time + _Seconds;
        }
    }

    public class WaitUntil
    {
        internal Func<bool> Predicate;

        public WaitUntil(Func<bool> _Predicate)
        {
            Predicate = _Predicate;
        }
    }

    /// <summary>
    /// The host's part of the engine: the objects of the loaded scene and the kept ones, and the
    /// frame: pending Starts, Updates, coroutines, then destroys and a scene load.
    /// </summary>
    public static class Host
    {
        public static List<GameObject> Objects = new List<GameObject>();
        internal static List<Component> Behaviours = new List<Component>();
        internal static List<Coroutine> Coroutines = new List<Coroutine>();
        internal static List<GameObject> DestroyQueue = new List<GameObject>();
        internal static double Time;
        internal static int FrameCount;
        internal static bool Building;
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Forgets every object, coroutine, preference and input, as a new start.</summary>
        public static void Reset()
        {
            Objects.Clear();
            Behaviours.Clear();
            Coroutines.Clear();
            DestroyQueue.Clear();
            Time = 0;
            FrameCount = 0;
            SceneManagement.SceneManager.Reset();
            PlayerPrefs.Reset();
            Input.Reset();
            Random.Reset();
            Application.platform = RuntimePlatform.Android;
            Application.targetFrameRate = 60;
        }

        public static void Frame()
        {
            FrameCount++;
            Time += UnityEngine.Time.deltaTime;
            foreach (Behaviour b in Behaviours.OfType<Behaviour>().ToList())
            {
                if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (Behaviour b in Behaviours.OfType<Behaviour>().ToList())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (Coroutine c in Coroutines.ToList())
            {
                if (!c.Owner.gameObject.activeInHierarchy)
                {
                    Coroutines.Remove(c);
                }
                else if (c.Frame < FrameCount && Ready(c.Routine.Current))
                {
                    Coroutines.Remove(c);
                    Step(c);
                }
            }
            foreach (GameObject _Obj in DestroyQueue.ToList()) Remove(_Obj);
            DestroyQueue.Clear();
            SceneManagement.SceneManager.LoadPending();
            Input.EndFrame();
        }

        public static void Frames(float _Seconds)
        {
            int _Count = (int)Math.Round(_Seconds * Application.targetFrameRate);
            for (int i = 0; i < _Count; i++) Frame();
        }

        static bool Ready(object _Current)
        {
            if (_Current is WaitForSeconds w) return Time >= w.Until - 1e-6;
            if (_Current is WaitUntil u) return u.Predicate();
            return true;
        }

        internal static void Step(Coroutine _Coroutine)
        {
            bool _More;
            try
            {
                _More = _Coroutine.Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.InnerException ?? e);
                return;
            }
            if (_More)
            {
                _Coroutine.Frame = FrameCount;
                Coroutines.Add(_Coroutine);
            }
        }

        internal static void Remove(GameObject _Obj)
        {
            if (_Obj.destroyed) return;
            foreach (Transform _Child in _Obj.transform.children.ToList()) Remove(_Child.gameObject);
            // No OnDisable or OnDestroy is called on removal, unlike Unity.
            _Obj.destroyed = true;
            Objects.Remove(_Obj);
            Behaviours.RemoveAll(c => c.gameObject == _Obj);
            Coroutines.RemoveAll(c => c.Owner.gameObject == _Obj);
        }

        /// <summary>Awake (first time) and OnEnable for what just became active, in creation order.</summary>
        internal static void Wake(GameObject _Root)
        {
            Wake(Behaviours.OfType<Behaviour>().Where(b => Under(b.gameObject, _Root)).ToList());
        }

        /// <summary>After a scene is built: Awake and OnEnable for the new objects only.</summary>
        internal static void WakeNew()
        {
            Wake(Behaviours.OfType<Behaviour>().Where(b => !b.awoken).ToList());
        }

        internal static void Wake(IEnumerable<Behaviour> _List)
        {
            if (Building) return;
            foreach (Behaviour b in _List)
            {
                if (!b.gameObject.activeInHierarchy) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled) Call(b, "OnEnable");
            }
        }

        static bool Under(GameObject _Obj, GameObject _Root)
        {
            for (Transform t = _Obj.transform; t != null; t = t.parent)
            {
                if (t.gameObject == _Root) return true;
            }
            return false;
        }

        internal static void Call(Component _Comp, string _Name)
        {
            if (!Methods.TryGetValue((_Comp.GetType(), _Name), out MethodInfo m))
            {
                for (Type t = _Comp.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(_Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[(_Comp.GetType(), _Name)] = m;
            }
            if (m == null) return;
            try
            {
                object _Result = m.Invoke(_Comp, null);
                if (_Result is IEnumerator _Routine) ((MonoBehaviour)_Comp).StartCoroutine(_Routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>As the scene loader does: null public strings become "", lists and arrays empty.</summary>
        internal static void FillSerialized(Component _Comp)
        {
            foreach (FieldInfo f in _Comp.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(_Comp) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(_Comp, string.Empty);
                else if (f.FieldType.IsArray) f.SetValue(_Comp, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(_Comp, Activator.CreateInstance(f.FieldType));
            }
        }
    }
}
