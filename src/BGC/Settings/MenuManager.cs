using System;
using System.Collections.Generic;
using UnityEngine;

namespace BGC.Settings
{
    /// <summary>
    /// The settings menu: pushing a window state shows that state's window over the screen, then
    /// hands it to the caller.
    /// </summary>
    public class MenuManager : UnityEngine.MonoBehaviour
    {
        public enum WindowState
        {
            Pod_ViewCalibration
        }

        /// <summary>
        /// The window of each state, by the state's number.
        /// </summary>
        [SerializeField] private List<GameObject> windows;

        public void PushWindowState(WindowState state, Action<WindowScene> onShown)
        {
            GameObject window = windows[(int)state];
            window.SetActive(true);
            onShown?.Invoke(new WindowScene(window));
        }

        /// <summary>
        /// A window as it is shown.
        /// </summary>
        public class WindowScene
        {
            private readonly GameObject _root;

            internal WindowScene(GameObject root) => _root = root;

            public T GetMonoBehaviour<T>() where T : UnityEngine.MonoBehaviour => _root.GetComponentInChildren<T>(true);
        }
    }
}
