// Stand-in for the TextMesh Pro package (TMPro): text components, the dropdown, font assets and the
// style enums. Nothing is rendered; the components keep their text, font, size and colour.
// TMP_Text is not abstract here, so that a field of that type is filled as a prefab's text would be.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject { }

    public class TMP_Text : Graphic
    {
        public string text { get; set; } = "";

        public TMP_FontAsset font { get; set; }

        public float fontSize { get; set; } = 36f;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Selectable
    {
        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        private int _value;

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        /// <summary>The chosen option's index; setting another one raises onValueChanged.</summary>
        public int value
        {
            get => _value;
            set
            {
                if (value != _value)
                {
                    _value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    // The style enums are only the types of fields here; no caller names a member.
    public enum FontStyles { }

    public enum TextAlignmentOptions { }

    public enum TextWrappingModes { }

    public enum TextOverflowModes { }

    public enum TextureMappingOptions { }
}
