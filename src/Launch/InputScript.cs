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
    /// to, in screen points; the name may hold spaces) and mouse &lt;x,y&gt; (moves the pointer
    /// there). A click or a type waits until an active object of that name can take it, a drag
    /// until one is active; a click's name may begin with the name of one of the object's parents
    /// and a slash (itemB/button). Blank lines and lines that begin with # are skipped.
    /// </summary>
    public class InputScript
    {
        private readonly Queue<string[]> _actions;
        private float _waitUntil;

        public InputScript(IEnumerable<string> lines)
        {
            _actions = new Queue<string[]>(lines
                .Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(' ', 2)));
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
            while (_actions.Count > 0 && Time.time >= _waitUntil && TryRun(_actions.Peek()[0], _actions.Peek()[1].Trim()))
            {
                _actions.Dequeue();
            }
            return _actions.Count > 0;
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
                    int named = Array.FindIndex(nameAndPoints, p => p.Contains(','));
                    string draggedName = string.Join(" ", nameAndPoints.Take(named));
                    MonoBehaviour dragged = Object.FindObjectsOfType<MonoBehaviour>()
                        .FirstOrDefault(c => c.name == draggedName && c.isActiveAndEnabled && c is IBeginDragHandler);
                    if (dragged == null)
                    {
                        return false;
                    }
                    PointerEventData[] points = nameAndPoints.Skip(named).Select(p => p.Split(','))
                        .Select(p => new PointerEventData { position = new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture)) })
                        .ToArray();
                    ((IBeginDragHandler)dragged).OnBeginDrag(points[0]);
                    Array.ForEach(points.Skip(1).Take(points.Length - 2).ToArray(), p => (dragged as IDragHandler)?.OnDrag(p));
                    (dragged as IEndDragHandler)?.OnEndDrag(points[points.Length - 1]);
                    return true;
                default:
                    throw new FormatException($"Unknown input action \"{action}\".");
            }
        }

        private static bool HasParent(Transform transform, string name) =>
            transform.parent != null && (transform.parent.name == name || HasParent(transform.parent, name));
    }
}
