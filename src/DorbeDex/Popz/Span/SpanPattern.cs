using System;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;

namespace DorbeDex.Popz.Span
{
    /// <summary>
    /// The patterns of a span game, one after another. A pattern is a run of distinct stimuli of
    /// the scene's stimulus set, drawn at random, shown one by one and answered in the same order
    /// (in reverse with reverse patterns) from its response elements: its own stimuli and, with
    /// distractors, as many others of the set, in the set's order. The first pattern is two
    /// long; two patterns answered right in a row make the next one longer, one answered wrong
    /// (or not in full) the next one shorter, within the set's size.
    /// </summary>
    public static class SpanPattern
    {
        private const int FirstPatternLength = 2;
        private const int PatternsRightToLevelUp = 2;

        private static SpanStimulusSet _stimulusSet;
        private static readonly List<NewSpanObject> _pattern = new List<NewSpanObject>();
        private static readonly List<NewSpanObject> _responseElements = new List<NewSpanObject>();
        private static int _queuedLength;
        private static int _rightInARow;
        private static int _shown;
        private static int _answered;
        private static bool _failed;

        public static bool DistractorsEnabled { get; private set; }
        public static bool IsReversePattern { get; private set; }
        public static bool NextPatternQueued { get; private set; }

        /// <summary>
        /// The next pattern's progress towards a longer one, from 0 to 1.
        /// </summary>
        public static float QueuedNextAlgorithmProgress { get; private set; }

        /// <summary>
        /// Set as the last stimulus of a pattern is taken: a game with a side task shows its go
        /// sign next.
        /// </summary>
        public static bool ShouldDisplayComplexGoSign { get; set; }

        public static int PatternLength => _pattern.Count;
        public static IReadOnlyList<NewSpanObject> CurrentPattern => _pattern;
        public static IReadOnlyList<NewSpanObject> CurrentResponseElements => _responseElements;

        /// <summary>
        /// Whether the pattern has been answered in full, or wrong.
        /// </summary>
        public static bool ResponseIsDone => _failed || _answered == _pattern.Count;

        public static void ClearAll()
        {
            _pattern.Clear();
            _responseElements.Clear();
            NextPatternQueued = false;
            ShouldDisplayComplexGoSign = false;
        }

        public static void Initialize(bool usingDistractors, bool usingReversePatterns)
        {
            _stimulusSet = UnityEngine.Object.FindAnyObjectByType<SpanStimulusSet>();
            DistractorsEnabled = usingDistractors;
            IsReversePattern = usingReversePatterns;
            _queuedLength = FirstPatternLength;
            _rightInARow = 0;
        }

        /// <summary>
        /// Queues the next pattern's length, from how the last one was answered.
        /// </summary>
        public static void ResetForNextPattern()
        {
            if (_pattern.Count > 0)
            {
                _rightInARow = _failed ? 0 : _rightInARow + 1;
                int step = _failed ? -1 : _rightInARow == PatternsRightToLevelUp ? 1 : 0;
                _queuedLength = Math.Max(1, Math.Min(_stimulusSet.stimuli.Count, _pattern.Count + step));
                _rightInARow %= PatternsRightToLevelUp;
            }
            QueuedNextAlgorithmProgress = (float)_rightInARow / PatternsRightToLevelUp;
            NextPatternQueued = true;
        }

        public static void LoadNextPattern()
        {
            NextPatternQueued = false;
            ShouldDisplayComplexGoSign = false;
            _shown = _answered = 0;
            _failed = false;
            List<NewSpanObject> left = new List<NewSpanObject>(_stimulusSet.stimuli);
            _pattern.Clear();
            while (_pattern.Count < _queuedLength)
            {
                int drawn = Random.Range(0, left.Count);
                _pattern.Add(left[drawn]);
                left.RemoveAt(drawn);
            }
            List<NewSpanObject> distractors = DistractorsEnabled ? left.OrderBy(_ => Random.value).Take(_pattern.Count).ToList() : new List<NewSpanObject>();
            _responseElements.Clear();
            _responseElements.AddRange(_stimulusSet.stimuli.Where(s => _pattern.Contains(s) || distractors.Contains(s)));
        }

        public static bool HasNextStim() => _shown < _pattern.Count;

        public static NewSpanObject GetNextStim()
        {
            NewSpanObject next = _pattern[_shown++];
            ShouldDisplayComplexGoSign = !HasNextStim();
            return next;
        }

        /// <summary>
        /// Whether the element is the pattern's next one; a wrong one fails the pattern. Once the
        /// pattern is answered, an element answers nothing.
        /// </summary>
        public static bool Answer(NewSpanObject element)
        {
            if (ResponseIsDone)
            {
                return false;
            }
            NewSpanObject expected = _pattern[IsReversePattern ? _pattern.Count - 1 - _answered : _answered];
            bool right = element.StimNumber == expected.StimNumber;
            _answered += right ? 1 : 0;
            _failed = !right;
            return right;
        }

        /// <summary>
        /// Fails a pattern that was not answered in full.
        /// </summary>
        public static void NoAnswer() => _failed = true;
    }
}
