using System;
using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// What the adaptive difficulty algorithms share: the current difficulty, the trials and
    /// reversals counted since Initialize (a reversal is a step against the direction of the step
    /// before it), and the saved state: "Difficulty", "Trials", "Reversals", "LastStep" and what
    /// each algorithm adds to them.
    /// </summary>
    public abstract class AdaptiveDifficultyAlgorithmBase : CommonPropertyGroup, IAdaptiveDifficultyAlgorithm, ISerializableAdaptiveDifficultyAlgorithm
    {
        public int Difficulty { get; protected set; }

        protected int _trials;
        protected int _reversals;
        private int _lastStep;

        public abstract void Initialize();

        public abstract bool IsDone();

        /// <summary>
        /// Does nothing here: an algorithm without a starting difficulty of its own keeps its levels.
        /// </summary>
        public virtual void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
        }

        public void SubmitTrialResult(bool correct)
        {
            _trials++;
            OnTrialResult(correct);
        }

        protected abstract void OnTrialResult(bool correct);

        /// <summary>
        /// Sets the difficulty and clears the counts.
        /// </summary>
        protected void Restart(int difficulty)
        {
            Difficulty = difficulty;
            _trials = 0;
            _reversals = 0;
            _lastStep = 0;
        }

        /// <summary>
        /// Moves the difficulty by step, kept within [min, max], and counts a reversal when the
        /// step's direction differs from the last one's.
        /// </summary>
        protected void Step(int step, int min, int max)
        {
            int direction = Math.Sign(step);
            if (_lastStep != 0 && direction != _lastStep)
            {
                _reversals++;
            }
            _lastStep = direction;
            Difficulty = Clamp(Difficulty + step, min, max);
        }

        protected static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));

        public JsonValue SerializeState()
        {
            var state = new JsonObject
            {
                { "Difficulty", Difficulty },
                { "Trials", _trials },
                { "Reversals", _reversals },
                { "LastStep", _lastStep }
            };
            WriteState(state);
            return state;
        }

        /// <summary>
        /// With difficultyStateOnly, only the difficulty is taken and the counts stay as they are.
        /// </summary>
        public void DeserializeState(JsonValue json, bool difficultyStateOnly)
        {
            Difficulty = json["Difficulty"].AsInteger;
            if (difficultyStateOnly)
            {
                return;
            }
            _trials = json["Trials"].AsInteger;
            _reversals = json["Reversals"].AsInteger;
            _lastStep = json["LastStep"].AsInteger;
            ReadState(json.AsJsonObject);
        }

        protected virtual void WriteState(JsonObject state)
        {
        }

        protected virtual void ReadState(JsonObject state)
        {
        }
    }
}
