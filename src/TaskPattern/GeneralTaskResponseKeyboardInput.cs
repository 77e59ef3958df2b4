/*
 * Keyboard responses. GeneralTaskResponseKeyboardInput is a scene object that, once
 * AddKeyListener has been called and while keysEnabled is set, invokes the event at the index of
 * each listed key that goes down. Its config says whether the keys are used, which keys, and
 * whether the buttons show their key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace TaskPattern
{
    public class GeneralTaskResponseKeyboardInput : MonoBehaviour
    {
        public List<KeyCode> keys;
        public bool keysEnabled;

        [Tooltip("A comma delimited list of key codes: LeftArrow, RightArrow")]
        public string keyString;

        /// <summary>
        /// The event invoked when the key at the same index goes down.
        /// </summary>
        public List<UnityEvent> onKeyDownEvents;

        private bool _listening;

        public void InitializeKeys()
        {
            keys = GeneralResponseKeyboardUtils.ParseToKeyCodeList(keyString);
        }

        public void AddKeyListener()
        {
            _listening = true;
        }

        private void Update()
        {
            if (!_listening || !keysEnabled || keys == null)
            {
                return;
            }
            for (int i = 0; i < keys.Count; i++)
            {
                if (Input.GetKeyDown(keys[i]))
                {
                    onKeyDownEvents[i].Invoke();
                }
            }
        }
    }

    public class GeneralTaskResponseKeyboardInputConfig : ITaskResponseViewKeyboardInputConfig
    {
        public GeneralTaskResponseKeyboardInput keyboardInputObject;
        public bool keyboardInputsEnabled;
        public bool keyLabelsEnabled;

        /// <summary>
        /// The keys, in button order, as KeyCode names separated by commas.
        /// </summary>
        public string keyListString;
    }

    public static class GeneralResponseKeyboardUtils
    {
        /// <summary>
        /// "LeftArrow, RightArrow" gives the two keys in that order; a name that is not a KeyCode
        /// throws.
        /// </summary>
        public static List<KeyCode> ParseToKeyCodeList(string keyList)
        {
            return (keyList ?? "").Split(',').Select(k => k.Trim()).Where(k => k.Length > 0)
                .Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k)).ToList();
        }
    }
}
