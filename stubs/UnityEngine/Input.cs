// Stand-in for the Unity engine's Input. There is no device: the start's input script presses
// keys and buttons through Press, and a press is down for one frame and released the next. A named
// button is down while its key is.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _up = new HashSet<KeyCode>();
        private static readonly List<KeyCode> _queued = new List<KeyCode>();

        /// <summary>Presses a key: it is down during the next frame and released after it.</summary>
        public static void Press(KeyCode key) => _queued.Add(key);

        internal static void BeginFrame()
        {
            _up.Clear();
            foreach (KeyCode key in _down)
            {
                _held.Remove(key);
                _up.Add(key);
            }
            _down.Clear();
            foreach (KeyCode key in _queued)
            {
                _down.Add(key);
                _held.Add(key);
            }
            _queued.Clear();
        }

        internal static void Reset()
        {
            _held.Clear();
            _down.Clear();
            _up.Clear();
            _queued.Clear();
        }

        public static bool GetKey(KeyCode key) => _held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => _up.Contains(key);
        public static bool GetKey(string name) => GetKey(Parse(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Parse(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Parse(name));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>The key of each named button of the project's input settings; the start sets them.</summary>
        public static readonly Dictionary<string, KeyCode> Buttons = new Dictionary<string, KeyCode>();

        public static bool GetButton(string buttonName) => Buttons.TryGetValue(buttonName, out KeyCode key) && GetKey(key);
        public static bool GetButtonDown(string buttonName) => Buttons.TryGetValue(buttonName, out KeyCode key) && GetKeyDown(key);
        public static bool GetButtonUp(string buttonName) => Buttons.TryGetValue(buttonName, out KeyCode key) && GetKeyUp(key);
        public static float GetAxis(string axisName) => 0f;
        public static bool anyKey => _held.Count > 0;
        public static bool anyKeyDown => _down.Count > 0;
        public static string inputString => new string(_down.Where(k => k >= KeyCode.Space && k <= KeyCode.Tilde).Select(k => (char)k).ToArray());
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;

        private static KeyCode Parse(string name) =>
            System.Enum.TryParse(name, true, out KeyCode key) ? key : KeyCode.None;
    }
}
