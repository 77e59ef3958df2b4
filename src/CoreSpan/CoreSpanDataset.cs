using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.SequenceType;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// The sequences of a span task. Given sequences run in order. Otherwise the difficulty
    /// algorithm, told whether the trial before was right, gives each sequence's length, and the
    /// task ends when it is done; the sequence type's sequence of that length is taken, or distinct
    /// numbers and letters of the stimulus set by turns, drawn at random. Evaluator scores the
    /// current one.
    /// </summary>
    public class CoreSpanDataset
    {
        private readonly Queue<string> _sequences;
        private readonly IAdaptiveDifficultyAlgorithm _algorithm;
        private readonly List<List<string>> _customSequences;
        private readonly CoreSpanStimulusSet _stimulusSet;

        public CoreSpanTrialEvaluator Evaluator { get; private set; }

        /// <summary>
        /// The highest length the algorithm has given.
        /// </summary>
        public int HighestDifficulty { get; private set; }

        public bool HasTrials => _algorithm != null || _sequences.Count > 0;

        /// <summary>
        /// Given sequences, comma-separated: "7F3, G5D2" gives 7F3, then G5D2.
        /// </summary>
        public CoreSpanDataset(string sequences)
        {
            _sequences = new Queue<string>((sequences ?? "").Split(',').Select(s => s.Trim()).Where(s => s != ""));
        }

        public CoreSpanDataset(IAdaptiveDifficultyAlgorithm algorithm, ISequencesType sequencesType, CoreSpanStimulusSet stimulusSet)
        {
            _sequences = new Queue<string>();
            _algorithm = algorithm;
            sequencesType?.Initialize();
            _customSequences = sequencesType?.Sequences ?? new List<List<string>>();
            _stimulusSet = stimulusSet;
        }

        public CoreSpanDatasetTrialItemsSet NextTrial(bool previousTrialCorrect, string previousSequence)
        {
            string sequence;
            if (_algorithm == null)
            {
                sequence = _sequences.Count > 0 ? _sequences.Dequeue() : null;
            }
            else
            {
                if (previousSequence != "")
                {
                    _algorithm.SubmitTrialResult(previousTrialCorrect);
                }
                sequence = _algorithm.IsDone() ? null : Sequence(_algorithm.Difficulty);
                HighestDifficulty = Math.Max(HighestDifficulty, _algorithm.Difficulty);
            }
            if (sequence == null)
            {
                return null;
            }
            Evaluator = new CoreSpanTrialEvaluator(sequence);
            return new CoreSpanDatasetTrialItemsSet
            {
                items = sequence.Select((c, i) => new CoreSpanDatasetItem { letterNumberString = c.ToString(), presentOrder = i }).ToList()
            };
        }

        private string Sequence(int length)
        {
            List<string> custom = _customSequences.FirstOrDefault(s => s.Count == length);
            if (custom != null)
            {
                return string.Concat(custom);
            }
            List<char> numbers = _stimulusSet.numbers.ToList();
            List<char> letters = _stimulusSet.letters.ToList();
            bool number = UnityEngine.Random.value < 0.5f;
            string sequence = "";
            for (int i = 0; i < length; i++, number = !number)
            {
                List<char> pool = number ? numbers : letters;
                int pick = UnityEngine.Random.Range(0, pool.Count);
                sequence += pool[pick];
                pool.RemoveAt(pick);
            }
            return sequence;
        }
    }

    /// <summary>
    /// One item of a sequence: its number or letter and its place in the order shown.
    /// </summary>
    public class CoreSpanDatasetItem
    {
        public string letterNumberString;
        public int presentOrder;
    }

    public class CoreSpanDatasetTrialItemsSet
    {
        public List<CoreSpanDatasetItem> items = new List<CoreSpanDatasetItem>();
    }

    /// <summary>
    /// What the stimulus view shows of a trial: its items in order.
    /// </summary>
    public class CoreSpanDatasetTrialItemsSetConfig : ITaskViewConfig
    {
        public List<CoreSpanItemConfig> itemConfigs = new List<CoreSpanItemConfig>();
    }

    public class CoreSpanItemConfig
    {
        public string configuredLetterNumberString;
        public int presentOrder;
    }

    /// <summary>
    /// The numbers and letters sequences are drawn from; the keyboard has a key for each.
    /// </summary>
    [Serializable]
    public class CoreSpanStimulusSet
    {
        public string numbers = "123456789";
        public string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ";
    }
}
