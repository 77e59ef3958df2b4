using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Launch
{
    /// <summary>
    /// Prints what the screen shows whenever it changes: the active texts (with their size, where
    /// it is not the default), images, buttons, input fields, dropdowns and sliders, and the sounds
    /// playing, each under its parents, indented by depth.
    /// </summary>
    public class ScreenPrinter
    {
        private string _shown = "";

        public void Print()
        {
            string screen = string.Join("\n", Object.FindObjectsOfType<GameObject>()
                .Where(g => g.transform.parent == null)
                .SelectMany(g => Lines(g.transform, 0)));
            if (screen == _shown)
            {
                return;
            }
            _shown = screen;
            Console.WriteLine($"--- screen at {Time.time:F2} s ---");
            if (screen.Length > 0)
            {
                Console.WriteLine(screen);
            }
        }

        /// <summary>
        /// An object's line and those below it, leaving out active branches that show nothing.
        /// </summary>
        private static IEnumerable<string> Lines(Transform transform, int depth)
        {
            List<string> below = Enumerable.Range(0, transform.childCount)
                .Select(transform.GetChild)
                .Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => Lines(t, depth + 1))
                .ToList();
            string shown = string.Join(" ", transform.GetComponents<Behaviour>().Where(b => b.enabled).Select(Describe).Where(d => d != null));
            if (shown.Length == 0 && below.Count == 0)
            {
                return below;
            }
            return below.Prepend(new string(' ', 2 * depth) + transform.name + (shown.Length > 0 ? ": " + shown : ""));
        }

        private static string Describe(Behaviour component)
        {
            switch (component)
            {
                case Text text when text.text.Length > 0:
                    return Quote(text.text) + (text.fontSize != 14 ? $" (size {text.fontSize})" : "");
                case TMP_Text text when text.text.Length > 0:
                    return Quote(text.text) + (text.fontSize != 36f ? $" (size {text.fontSize})" : "");
                case Image image:
                    return image.sprite != null ? $"[image {image.sprite.name}{Drawn(image.sprite.texture)}]" : $"[image #{ColorUtility.ToHtmlStringRGBA(image.color)}]";
                case Button button:
                    return button.interactable ? "[button]" : "[button, not interactable]";
                case InputField field:
                    return $"[input {Quote(field.text)}]";
                case Dropdown dropdown when dropdown.options.Count > 0:
                    return $"[dropdown {Quote(dropdown.options[dropdown.value].text)}]";
                case Slider slider:
                    return $"[slider {slider.value}]";
                case AudioSource source when source.isPlaying:
                    return $"[playing {source.clip.length:0.##} s, {source.clip.channels} channels]";
                default:
                    return null;
            }
        }

        /// <summary>
        /// What is drawn on a texture: its pixels that are not clear, counted by colour.
        /// </summary>
        private static string Drawn(Texture2D texture) => texture == null ? "" : string.Concat(texture.GetPixels()
            .Where(c => c.a > 0).GroupBy(ColorUtility.ToHtmlStringRGBA).Select(g => $", {g.Count()} px #{g.Key}"));

        private static string Quote(string text) => "\"" + text.Replace("\n", "\\n") + "\"";
    }
}
