using System;
using System.Linq;
using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// Gives the difficulties listed in Trials (comma separated, e.g. "2, 3, 4"), one a trial in
    /// order; it is done once each was given. A stage input does not change the list.
    /// </summary>
    public abstract class FixedTrialsDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("Trials")]
        public string Trials { get; set; }

        private int[] _difficulties;

        public override void Initialize()
        {
            _difficulties = Trials.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(int.Parse).ToArray();
            Restart(_difficulties.FirstOrDefault());
        }

        protected override void OnTrialResult(bool correct)
        {
            if (_trials < _difficulties.Length)
            {
                Difficulty = _difficulties[_trials];
            }
        }

        public override bool IsDone() => _trials >= _difficulties.Length;
    }
}
