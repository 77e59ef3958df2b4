using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// The standard progressions: the difficulty starts at StartingDifficulty and each level runs
    /// TrialsPerLevel trials. A level passed moves to the next level; a level failed ends the run,
    /// and so does a level passed at MaximumDifficulty. Levels below AlwaysAdvancedToDifficulty
    /// are always passed. With ShortCircuiting a level ends as soon as its outcome is certain
    /// (at once, for a level always passed). The subclasses say when a level is passed.
    /// </summary>
    public abstract class StandardProgressionAlgorithmBase : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("StartingDifficulty")]
        public int StartingDifficulty { get; set; }
        [DisplayInputField("MaximumDifficulty")]
        public int MaximumDifficulty { get; set; }
        [DisplayInputField("TrialsPerLevel")]
        public int TrialsPerLevel { get; set; }
        [DisplayInputField("AlwaysAdvancedToDifficulty")]
        public int AlwaysAdvancedToDifficulty { get; set; }
        [DisplayInputField("ShortCircuiting")]
        public bool ShortCircuiting { get; set; }

        private int _levelCorrect;
        private int _levelErrors;
        private bool _done;

        /// <summary>
        /// True once the level is passed whatever its remaining trials bring, false once it is
        /// failed whatever they bring, null while it is open. With no trials remaining it is never
        /// null.
        /// </summary>
        protected abstract bool? LevelOutcome(int correct, int errors, int remaining);

        public override void Initialize()
        {
            Restart(StartingDifficulty);
            _levelCorrect = 0;
            _levelErrors = 0;
            _done = false;
        }

        public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
            StartingDifficulty = input.StartingDifficulty;
        }

        protected override void OnTrialResult(bool correct)
        {
            if (_done)
            {
                return;
            }
            if (correct)
            {
                _levelCorrect++;
            }
            else
            {
                _levelErrors++;
            }
            int remaining = TrialsPerLevel - _levelCorrect - _levelErrors;
            bool? passed = Difficulty < AlwaysAdvancedToDifficulty ? true : LevelOutcome(_levelCorrect, _levelErrors, remaining);
            if (remaining > 0 && !(ShortCircuiting && passed.HasValue))
            {
                return;
            }
            _levelCorrect = 0;
            _levelErrors = 0;
            if (passed == true && Difficulty < MaximumDifficulty)
            {
                Difficulty++;
            }
            else
            {
                _done = true;
            }
        }

        public override bool IsDone() => _done;

        protected override void WriteState(JsonObject state)
        {
            state.Add("LevelCorrect", _levelCorrect).Add("LevelErrors", _levelErrors).Add("Done", _done);
        }

        protected override void ReadState(JsonObject state)
        {
            _levelCorrect = state["LevelCorrect"].AsInteger;
            _levelErrors = state["LevelErrors"].AsInteger;
            _done = state["Done"].AsBoolean;
        }
    }
}
