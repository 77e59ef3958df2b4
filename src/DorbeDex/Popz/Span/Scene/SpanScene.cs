using System;
using System.Collections.Generic;
using System.Linq;
using DorbeDex.Popz.Scene;
using UnityEngine;

namespace DorbeDex.Popz.Span.Scene
{
    /// <summary>
    /// A level of a span game: the places along the way, in order, where its projectors and
    /// response sets stand.
    /// </summary>
    [Serializable]
    public class SpanLevel
    {
        public DifficultyClass difficulty;
        public List<float> stimPositions = new List<float>();
    }

    /// <summary>
    /// The level of the chosen difficulty, whose places are taken in turn: a trial takes two,
    /// one for its projector (up in the air) and one for its response set.
    /// </summary>
    public class SpanSceneDifficultyController : MonoBehaviour
    {
        public List<SpanLevel> levels;
        public float projectorHeight = 2f;

        private SpanLevel _level;
        private int _next;

        public bool NextStimPositionAvailable => _level != null && _next + 2 <= _level.stimPositions.Count;

        public void EnableLevel(DifficultyClass difficulty)
        {
            _level = levels.First(level => level.difficulty == difficulty);
            _next = 0;
        }

        /// <summary>
        /// The next place, moved ahead of the stop zone (halfWidthOfStopZone ahead of the
        /// player) where it would stand behind it.
        /// </summary>
        public Vector3 GetNextOKStimPosition(bool forProjector, float halfWidthOfStopZone)
        {
            float x = Mathf.Max(_level.stimPositions[_next++], Player.instance.transform.position.x + halfWidthOfStopZone);
            return new Vector3(x, forProjector ? projectorHeight : 0f, 0f);
        }
    }

    /// <summary>
    /// Where the player stops: once a projector or a response set reaches it, as the player
    /// walks towards it, the player's actions pause until the game moves on.
    /// </summary>
    public class StopZone : MonoBehaviour
    {
        private readonly HashSet<Component> _reached = new HashSet<Component>();

        private void Update()
        {
            foreach (Component stop in FindObjectsOfType<SpanProjector>().Concat<Component>(FindObjectsOfType<ResponseSet>()))
            {
                if (stop.transform.position.x <= transform.position.x && _reached.Add(stop))
                {
                    Player.instance.pauseActions = true;
                }
            }
        }
    }

    /// <summary>
    /// The elements a pattern is answered from, in rows of up to five, one under another. It
    /// grows and brightens while they are answered, and shrinks and fades before and after.
    /// </summary>
    public class ResponseSet : MonoBehaviour
    {
        public float rowSpacing = 1.5f;

        public List<ResponseRow> ResponseRows { get; private set; }
        public List<NewSpanObject> StimOrder { get; private set; }

        private void Awake()
        {
            ResponseRows = new List<ResponseRow>();
            StimOrder = new List<NewSpanObject>();
        }

        public void AddRow()
        {
            var row = new GameObject("row" + (ResponseRows.Count + 1)).AddComponent<ResponseRow>();
            row.transform.SetParent(transform, false);
            row.transform.localPosition = new Vector3(0f, -rowSpacing * ResponseRows.Count, 0f);
            ResponseRows.Add(row);
        }

        /// <summary>
        /// An element takes taps only while its collider is on.
        /// </summary>
        public void ToggleAllColliders(bool on) => StimOrder.ForEach(element =>
        {
            element.GetComponent<BoxCollider2D>().enabled = on;
            element.enabled = on;
        });

        public void SetResponseSetToStartingConditions() => ShrinkAndDesaturateColors();

        public void GrowAndSaturateColors()
        {
            transform.localScale = Vector3.one;
            StimOrder.ForEach(element => element.Bubble.image.color = Color.white);
        }

        public void ShrinkAndDesaturateColors()
        {
            transform.localScale = Vector3.one * 0.5f;
            StimOrder.ForEach(element => element.Bubble.image.color = Color.Lerp(element.Bubble.image.color, Color.gray, 0.5f));
        }
    }

    public class ResponseRow : MonoBehaviour
    {
        public float spacing = 1.5f;

        public void AddSpanObject(NewSpanObject element)
        {
            element.transform.SetParent(transform, false);
            element.transform.localPosition = new Vector3(spacing * (transform.childCount - 1), 0f, 0f);
        }
    }
}
