using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// Starts at MinimumDifficulty (or the starting difficulty a stage input gives) with NumLives
    /// lives. MinimumCorrectToAdvance correct trials at a level, in a row or not, move it one
    /// level up; NumConsecutiveIncorrectToLoseLife errors in a row cost a life and move it one
    /// level down, within [MinimumDifficulty, MaximumDifficulty]. It is done when the lives are
    /// spent or when MinCorrectAtMaxDifficultyToStop trials at MaximumDifficulty were correct.
    /// </summary>
    public abstract class LivesDifficultyAlgorithm : AdaptiveDifficultyAlgorithmBase
    {
        [DisplayInputField("NumLives")]
        public int NumLives { get; set; }
        [DisplayInputField("MinimumDifficulty")]
        public int MinimumDifficulty { get; set; }
        [DisplayInputField("MaximumDifficulty")]
        public int MaximumDifficulty { get; set; }
        [DisplayInputField("MinimumCorrectToAdvance")]
        public int MinimumCorrectToAdvance { get; set; }
        [DisplayInputField("NumConsecutiveIncorrectToLoseLife")]
        public int NumConsecutiveIncorrectToLoseLife { get; set; }
        [DisplayInputField("MinCorrectAtMaxDifficultyToStop")]
        public int MinCorrectAtMaxDifficultyToStop { get; set; }

        private int? _startingDifficulty;
        private int _lives;
        private int _levelCorrect;
        private int _errorRun;
        private int _correctAtMaximum;

        public override void Initialize()
        {
            Restart(Clamp(_startingDifficulty ?? MinimumDifficulty, MinimumDifficulty, MaximumDifficulty));
            _lives = NumLives;
            _levelCorrect = 0;
            _errorRun = 0;
            _correctAtMaximum = 0;
        }

        public override void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
            _startingDifficulty = input.StartingDifficulty;
        }

        protected override void OnTrialResult(bool correct)
        {
            if (correct)
            {
                _errorRun = 0;
                if (Difficulty >= MaximumDifficulty)
                {
                    _correctAtMaximum++;
                }
                else if (++_levelCorrect >= MinimumCorrectToAdvance)
                {
                    _levelCorrect = 0;
                    Step(1, MinimumDifficulty, MaximumDifficulty);
                }
            }
            else if (++_errorRun >= NumConsecutiveIncorrectToLoseLife)
            {
                _errorRun = 0;
                _levelCorrect = 0;
                _lives--;
                Step(-1, MinimumDifficulty, MaximumDifficulty);
            }
        }

        public override bool IsDone() => _lives <= 0 || _correctAtMaximum >= MinCorrectAtMaxDifficultyToStop;

        protected override void WriteState(JsonObject state)
        {
            state.Add("Lives", _lives).Add("LevelCorrect", _levelCorrect).Add("ErrorRun", _errorRun).Add("CorrectAtMaximum", _correctAtMaximum);
        }

        protected override void ReadState(JsonObject state)
        {
            _lives = state["Lives"].AsInteger;
            _levelCorrect = state["LevelCorrect"].AsInteger;
            _errorRun = state["ErrorRun"].AsInteger;
            _correctAtMaximum = state["CorrectAtMaximum"].AsInteger;
        }
    }
}
