/*
 * Watches a configurable set of keys every frame and, when one goes down, invokes the UnityEvent
 * at the same list index. InitializeKeys turns keyString into the keys list. AddKeyListener then
 * makes a separate listener object that survives scene loads and shares this component's keys and
 * events. KeyToString turns a key name into a bracketed label.
 */
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;
using UnityEngine.Events;

namespace JALVOTIA.Core {
    /// <summary>
    /// This class handles keyboard inputs that will pass user input
    /// data at runtime
    /// </summary>
    public class NewGeneralTaskResponseKeyboardInput:
    MonoBehaviour,
    ITaskResponseViewKeyboardInputConfig
    {
        /// The list of keys that will be used
        public List<KeyCode> keys;

        /// When keyboard inputs are enabled the response view will respond to
        /// user input responses from the keyboard
        public bool keysEnabled = false;

        /// the key listener to keep track of the user having the keys enabled
        public bool keyListenerEnabled = true;
        public readonly string keyListenerObjectName = "GeneralTaskKeyboardListenerObject";

        /// Parse this string to create the keys array
        [Tooltip("A comma deliniated list of keycodes: keycode.x, keycode.y ...etc")]
        public string keyString;

        /// The events invoked when the key at the same index is pressed
        public List<UnityEvent> onKeyDownEvents;

        /// <summary>
        /// Prefixes that KeyToString removes from a key name before it is shown.
        /// </summary>
        private readonly List<string> KEY_STRING_EXCLUDES = new List<string> {"Alpha", "Numpad"};

        public bool enableKeyInput {get; set;}
        public void Update()
        {
            // Input is read only when both flags are set, so either flag can silence the keys
            // without touching the lists.
            if (keysEnabled && keyListenerEnabled) {
                if (keys != null)
                {
                    for (int i = 0; i < keys.Count; i++)
                    {
                        if (
                            Input.GetKeyDown(keys[i])
                        )
                        {
                            // onKeyDownEvents must have at least as many entries as keys, because
                            // an event is looked up by the index of the key that was pressed.
                            onKeyDownEvents[i].Invoke();
                        }
                    }
                }
            }
        }

        public void InitializeKeys() {
            // Entries must be separated by a comma and a space. For example, "LeftArrow,
            // RightArrow" becomes two entries. A null keyString leaves the list null, and the loop
            // then adds nothing.
            List<string> list = keyString?.Split(", ").ToList();
            // The existing list is reused and cleared rather than replaced, so code holding the
            // same list reference, such as a listener made by AddKeyListener, sees the new keys.
            if (keys == null) {
                keys = new List<KeyCode>();
            } else {
                keys.Clear();
            }
            for (int i = 0; list != null && i < list.Count; i++) {
                if (list[i] != "") {
                  // The comparison is case-sensitive because ignoreCase is false. A name that is
                  // not a KeyCode member makes Enum.Parse throw.
                  keys.Add((KeyCode) System.Enum.Parse(typeof(KeyCode), list[i], false));
                }
            }
        }

        public void AddKeyListener() {

            // Any earlier listener with the same name is removed first, so only one listener of
            // this name is in the scene at a time.
            Destroy(GameObject.Find(keyListenerObjectName));
            GameObject GenTaskKeyboardListenerObject = new GameObject {
                name = keyListenerObjectName
            };
            GenTaskKeyboardListenerObject.AddComponent<NewGeneralTaskResponseKeyboardInput>();
            NewGeneralTaskResponseKeyboardInput keyListener = GenTaskKeyboardListenerObject
                .GetComponent<NewGeneralTaskResponseKeyboardInput>();
            keyListener.keysEnabled = keysEnabled;
            // The keys and events lists are assigned by reference, so the new listener and this
            // component share the same List instances.
            keyListener.keys = keys;
            keyListener.keyString = keyString;
            keyListener.onKeyDownEvents = onKeyDownEvents;

            // The new listener's own keyListenerEnabled keeps its default of true. Here the flag
            // is set on this component.
            keyListenerEnabled = false;
            // Keeps the listener alive across scene loads, so key polling continues after the
            // scene that created it is unloaded.
            DontDestroyOnLoad(GenTaskKeyboardListenerObject);
        }

        public string KeyToString(string key) {
            foreach(string excludeString in KEY_STRING_EXCLUDES) {
                // Only the first occurrence of each prefix is removed. For example, "Alpha1"
                // becomes "1" and is returned as "(1)".
                if (key.Contains(excludeString)) {
                    int pos = key.IndexOf(excludeString);
                    key = pos < 0 ? key : key.Remove(pos, excludeString.Length);
                }
            }
            return "(" + key + ")";
        }
    }
}
