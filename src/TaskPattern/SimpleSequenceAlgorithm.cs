/*
 * The algorithms that number a task's trials. Each gives the next trial's index in the sequence,
 * counting from 0, and moves on once a trial's result is in. Configured with a sequence length,
 * it is done after that many trials; without one it goes on until the task's NextTrial returns
 * null. The infinite sequence differs only in the type of its values.
 */
namespace TaskPattern
{
    public class SimpleSequenceAlgorithmConfig
    {
        public int sequenceLength;
    }

    public class SimpleSequenceAlgorithmValue : ITaskAlgorithmValue
    {
        public int SequenceIndex { get; set; }
    }

    public class InfiniteSequenceAlgorithmValue : SimpleSequenceAlgorithmValue { }

    public class SimpleSequenceAlgorithm
    {
        protected int _sequenceIndex;

        /// <summary>
        /// Negative while no length is configured, so the sequence never runs out.
        /// </summary>
        private int _sequenceLength = -1;

        public SimpleSequenceAlgorithm Configure(SimpleSequenceAlgorithmConfig config)
        {
            _sequenceIndex = 0;
            _sequenceLength = config.sequenceLength;
            return this;
        }

        public bool IsDone()
        {
            return _sequenceLength >= 0 && _sequenceIndex >= _sequenceLength;
        }

        /// <summary>
        /// The current trial's value; it changes only when SetResult moves the sequence on.
        /// </summary>
        public virtual ITaskAlgorithmValue GetValue()
        {
            return new SimpleSequenceAlgorithmValue { SequenceIndex = _sequenceIndex };
        }

        public void SetResult(ITaskTrialResult result)
        {
            _sequenceIndex++;
        }
    }

    public class InfiniteSequenceAlgorithm : SimpleSequenceAlgorithm
    {
        public override ITaskAlgorithmValue GetValue()
        {
            return new InfiniteSequenceAlgorithmValue { SequenceIndex = _sequenceIndex };
        }
    }
}
