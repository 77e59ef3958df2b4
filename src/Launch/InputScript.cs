using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Launch
{
    /// <summary>
    /// Feeds a run the actions of an input script, one a line, in order: wait &lt;seconds&gt;,
    /// click &lt;object name&gt;, key &lt;KeyCode&gt;, type &lt;object name&gt; &lt;text&gt;,
    /// volume &lt;0 to 1&gt;, drag &lt;object name&gt; &lt;x,y&gt; &lt;x,y&gt;... (from, through,
    /// to, in screen points; the name may hold spaces), mouse &lt;x,y&gt; (moves the pointer
    /// there), select &lt;dropdown name&gt; &lt;option text&gt; and slide &lt;slider name&gt;
    /// &lt;value&gt;. A click, type, select or slide waits until an active object of that name can
    /// take it, a drag until one is active; a click's name may begin with the name of one of the
    /// object's parents and a slash (itemB/button). Blank lines and lines that begin with # are
    /// skipped; an unknown action is an error before the run. An exception in what an action
    /// calls is logged, as the engine's event system does, and the script goes on.
    /// </summary>
    public class InputScript
    {
        private static readonly string[] _actionNames = { "wait", "key", "volume", "mouse", "click", "type", "drag", "select", "slide" };

        private readonly Queue<string[]> _actions;
        private float _waitUntil;

        public InputScript(IEnumerable<string> lines)
        {
            _actions = new Queue<string[]>(lines
                .Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(' ', 2)));
            string unknown = _actions.Select(a => a[0]).FirstOrDefault(a => !_actionNames.Contains(a));
            if (unknown != null)
            {
                throw new FormatException($"Unknown input action \"{unknown}\".");
            }
        }

        /// <summary>
        /// True once every action has run and the last wait is over.
        /// </summary>
        public bool Ended => _actions.Count == 0 && Time.time >= _waitUntil;

        /// <summary>
        /// Runs the actions that can run now; false once none is left.
        /// </summary>
        public bool Advance()
        {
            while (_actions.Count > 0 && Time.time >= _waitUntil && Run(_actions.Peek()))
            {
                _actions.Dequeue();
            }
            return _actions.Count > 0;
        }

        /// <summary>
        /// Runs an action if it can run now; one that throws is logged and counts as run.
        /// </summary>
        private bool Run(string[] action)
        {
            try
            {
                return TryRun(action[0], action[1].Trim());
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return true;
            }
        }

        private bool TryRun(string action, string argument)
        {
            switch (action)
            {
                case "wait":
                    _waitUntil = Time.time + float.Parse(argument, CultureInfo.InvariantCulture);
                    return true;
                case "key":
                    Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
                    return true;
                case "volume":
                    NativeMethods.Volume = float.Parse(argument, CultureInfo.InvariantCulture);
                    return true;
                case "mouse":
                    string[] xy = argument.Split(',');
                    Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
                    return true;
                case "click":
                    string[] names = argument.Split('/', 2);
                    IPointerClickHandler target = Object.FindObjectsOfType<MonoBehaviour>()
                        .Where(c => c.name == names[names.Length - 1] && (names.Length == 1 || HasParent(c.transform, names[0])))
                        .Where(c => c.isActiveAndEnabled && (!(c is Selectable s) || s.interactable))
                        .OfType<IPointerClickHandler>()
                        .FirstOrDefault();
                    target?.OnPointerClick(new PointerEventData());
                    return target != null;
                case "type":
                    string[] nameAndText = argument.Split(' ', 2);
                    InputField field = Object.FindObjectsOfType<InputField>()
                        .FirstOrDefault(f => f.name == nameAndText[0] && f.isActiveAndEnabled && f.interactable);
                    if (field == null)
                    {
                        return false;
                    }
                    field.text = nameAndText.Length > 1 ? nameAndText[1] : "";
                    field.onEndEdit.Invoke(field.text);
                    return true;
                case "drag":
                    string[] nameAndPoints = argument.Split(' ');
                    int nameWords = Array.FindIndex(nameAndPoints, p => p.Contains(','));
                    string draggedName = string.Join(" ", nameAndPoints.Take(nameWords));
                    MonoBehaviour dragged = Object.FindObjectsOfType<MonoBehaviour>()
                        .FirstOrDefault(c => c.name == draggedName && c.isActiveAndEnabled && c is IBeginDragHandler);
                    if (dragged == null)
                    {
                        return false;
                    }
                    PointerEventData[] points = nameAndPoints.Skip(nameWords).Select(p => p.Split(','))
                        .Select(p => new PointerEventData { position = new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture)) })
                        .ToArray();
                    ((IBeginDragHandler)dragged).OnBeginDrag(points[0]);
                    Array.ForEach(points.Skip(1).ToArray(), p => (dragged as IDragHandler)?.OnDrag(p));
                    (dragged as IEndDragHandler)?.OnEndDrag(points[points.Length - 1]);
                    return true;
                case "select":
                    string[] nameAndOption = argument.Split(' ', 2);
                    Dropdown dropdown = Object.FindObjectsOfType<Dropdown>()
                        .FirstOrDefault(d => d.name == nameAndOption[0] && d.isActiveAndEnabled && d.interactable && d.options.Exists(o => o.text == nameAndOption[1]));
                    if (dropdown == null)
                    {
                        return false;
                    }
                    dropdown.value = dropdown.options.FindIndex(o => o.text == nameAndOption[1]);
                    return true;
                case "slide":
                    string[] nameAndValue = argument.Split(' ', 2);
                    Slider slider = Object.FindObjectsOfType<Slider>()
                        .FirstOrDefault(s => s.name == nameAndValue[0] && s.isActiveAndEnabled && s.interactable);
                    if (slider == null)
                    {
                        return false;
                    }
                    slider.value = float.Parse(nameAndValue[1], CultureInfo.InvariantCulture);
                    return true;
                default:
                    throw new FormatException($"Unknown input action \"{action}\".");
            }
        }

        private static bool HasParent(Transform transform, string name) =>
            transform.parent != null && (transform.parent.name == name || HasParent(transform.parent, name));
    }
}
