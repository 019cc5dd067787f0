// Stand-in for UnityEngine.Input: keys, pad buttons and axes (by their input-manager names) and
// the connected pads' names, as the host feeds them for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static HashSet<KeyCode> _keys = new HashSet<KeyCode>();
        private static HashSet<KeyCode> _prevKeys = new HashSet<KeyCode>();
        private static HashSet<string> _buttons = new HashSet<string>();
        private static HashSet<string> _prevButtons = new HashSet<string>();
        private static Dictionary<string, float> _axes = new Dictionary<string, float>();
        private static string[] _joystickNames = new string[0];

        /// <summary>
        /// The host's call: what is held during the next frame. The previous frame's state is kept
        /// for the Down and Up edges.
        /// </summary>
        public static void Feed(IEnumerable<KeyCode> keys, IEnumerable<string> buttons, IDictionary<string, float> axes, string[] joystickNames)
        {
            _prevKeys = _keys;
            _prevButtons = _buttons;
            _keys = new HashSet<KeyCode>(keys);
            _buttons = new HashSet<string>(buttons);
            _axes = new Dictionary<string, float>(axes);
            _joystickNames = (string[])joystickNames.Clone();
        }

        public static bool GetKey(KeyCode key) { return _keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return _keys.Contains(key) && !_prevKeys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !_keys.Contains(key) && _prevKeys.Contains(key); }

        public static bool GetButton(string name) { return _buttons.Contains(name); }
        public static bool GetButtonDown(string name) { return _buttons.Contains(name) && !_prevButtons.Contains(name); }
        public static bool GetButtonUp(string name) { return !_buttons.Contains(name) && _prevButtons.Contains(name); }

        public static float GetAxis(string name)
        {
            return _axes.TryGetValue(name, out float v) ? v : 0f;
        }

        public static string[] GetJoystickNames()
        {
            return (string[])_joystickNames.Clone();
        }
    }

    public enum KeyCode
    {
        None,
        Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
    }
}
