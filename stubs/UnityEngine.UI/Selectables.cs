// Stand-in for Unity's UnityEngine.UI selectables: Button, Dropdown, InputField and Slider. They
// keep their state and raise their events as the engine's do; a click (OnPointerClick) reaches a
// Button's listeners only while it is active, enabled and interactable.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        private Image _image;

        public bool interactable { get; set; } = true;

        /// <summary>The Image that shows the control; a prefab's is the one on the same object.</summary>
        public Image image
        {
            get => _image ?? (_image = GetComponent<Image>());
            set => _image = value;
        }
    }

    /// <summary>Carries an Image, as a button made from a prefab does.</summary>
    [RequireComponent(typeof(Image))]
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text) => this.text = text;

            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        private int _value;

        public List<OptionData> options { get; set; } = new List<OptionData>();

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        /// <summary>
        /// The chosen option's index, kept within the options; setting another one raises
        /// onValueChanged, and with no options nothing changes.
        /// </summary>
        public int value
        {
            get => _value;
            set
            {
                if (value == _value || options.Count == 0)
                {
                    return;
                }
                _value = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(_value);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            _value = 0;
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                this.options.Add(new OptionData(option));
            }
        }

        /// <summary>The caption shows options[value]; nothing is drawn here to bring up to date.</summary>
        public void RefreshShownValue() { }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        private string _text = "";

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        /// <summary>Raised when editing ends; the start raises it after typing.</summary>
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        /// <summary>Setting another text raises onValueChanged.</summary>
        public string text
        {
            get => _text;
            set
            {
                value = value ?? "";
                if (value == _text)
                {
                    return;
                }
                _text = value;
                onValueChanged.Invoke(_text);
            }
        }

        public void SetTextWithoutNotify(string input) => _text = input ?? "";
    }

    public class Slider : Selectable
    {
        public float value { get; set; }

        public void SetValueWithoutNotify(float input) => value = input;
    }
}
