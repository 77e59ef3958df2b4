using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The weighted accuracy algorithms: an accuracy estimate a, weighted toward recent trials,
    /// becomes Beta * a + (1 - Beta) after a correct trial and Beta * a after an error. When it
    /// rises above MaxAccuracyCutoff the difficulty steps one level up and a restarts at the
    /// progression ratio; when it falls below MinAccuracyCutoff the difficulty steps one level
    /// down and a restarts at FallbackRatio. The difficulty starts at StartingDifficulty and stays
    /// within [MinimumDifficulty, MaximumDifficulty]; at a bound a keeps moving. The subclasses
    /// give the first and progression ratios and the termination rule.
    /// </summary>
    public abstract class WeightedAccuracyAlgorithmBase : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("StartingDifficulty")]
        public int StartingDifficulty { get; set; }
        [DisplayInputField("MinimumDifficulty")]
        public int MinimumDifficulty { get; set; }
        [DisplayInputField("MaximumDifficulty")]
        public int MaximumDifficulty { get; set; }
        [DisplayInputField("MinAccuracyCutoff")]
        public double MinAccuracyCutoff { get; set; }
        [DisplayInputField("MaxAccuracyCutoff")]
        public double MaxAccuracyCutoff { get; set; }
        [DisplayInputField("FallbackRatio")]
        public double FallbackRatio { get; set; }
        [DisplayInputField("Beta")]
        public double Beta { get; set; }

        protected double _accuracy;

        protected abstract double FirstRatio { get; }

        protected abstract double ProgressionAccuracyRatio { get; }

        public override void Initialize()
        {
            Restart(Clamp(StartingDifficulty, MinimumDifficulty, MaximumDifficulty));
            _accuracy = FirstRatio;
        }

        public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
            StartingDifficulty = input.StartingDifficulty;
        }

        protected override void OnTrialResult(bool correct)
        {
            _accuracy = Beta * _accuracy + (correct ? 1 - Beta : 0);
            if (_accuracy > MaxAccuracyCutoff && Difficulty < MaximumDifficulty)
            {
                Step(1, MinimumDifficulty, MaximumDifficulty);
                _accuracy = ProgressionAccuracyRatio;
            }
            else if (_accuracy < MinAccuracyCutoff && Difficulty > MinimumDifficulty)
            {
                Step(-1, MinimumDifficulty, MaximumDifficulty);
                _accuracy = FallbackRatio;
            }
        }

        protected override void WriteState(JsonObject state)
        {
            state.Add("Accuracy", _accuracy);
        }

        protected override void ReadState(JsonObject state)
        {
            _accuracy = state["Accuracy"].AsNumber;
        }
    }
}
