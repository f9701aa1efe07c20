// Stand-in for UnityEngine.SceneManagement: scenes are builders the host registers by name; a load
// asked for during a frame runs at the frame's end.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        static string Pending;
        static string Active = string.Empty;

        public static void Register(string _Name, Action _Builder) { Builders[_Name] = _Builder; }
        public static void LoadScene(string _Name) { Pending = _Name; }
        public static Scene GetActiveScene() { return new Scene { name = Active }; }

        /// <summary>Destroys all that is not kept and runs the scene's builder.</summary>
        internal static void LoadPending()
        {
            if (Pending == null) return;
            Active = Pending;
            Pending = null;
            foreach (GameObject _Obj in Host.Objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Host.Remove(_Obj);
            Host.Building = true;
            try
            {
                Builders[Active]();
            }
            finally
            {
                Host.Building = false;
            }
            Host.WakeNew();
        }

        internal static void Reset()
        {
            Pending = null;
            Active = string.Empty;
        }
    }
}
