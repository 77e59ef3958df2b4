// Stand-in for the Unity Input System package and the engine's touches. There is no device: the
// mouse's buttons are the engine stand-in's mouse keys (KeyCode.Mouse0 ...), pressed by the
// start's input script, and no control is bound to an input action.
using System;

namespace UnityEngine
{
    /// <summary>A touch on the screen; there is no touch screen here, so none occurs.</summary>
    public struct Touch { }
}

namespace UnityEngine.InputSystem
{
    public class Mouse
    {
        public static Mouse current { get; } = new Mouse();

        public Controls.ButtonControl leftButton { get; } = new Controls.ButtonControl(KeyCode.Mouse0);
    }

    public class InputAction
    {
        public bool enabled { get; private set; }

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        /// <summary>No control is bound to an action here, so it is never pressed.</summary>
        public bool IsPressed() => false;
    }

    [Serializable]
    public struct InputActionProperty
    {
        public InputActionProperty(InputAction action) => this.action = action;

        public InputAction action { get; }
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl
    {
        private readonly KeyCode _key;

        internal ButtonControl(KeyCode key) => _key = key;

        public bool isPressed => Input.GetKey(_key);
    }
}
