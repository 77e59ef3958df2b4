using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// Ends an algorithm once it has taken TrialCount trials (40 unless the stage says otherwise),
    /// or the count the task sets with SetTrialCountOverride. The algorithms that take a
    /// termination rule each have a TrialCountTermination of their own type on this base. It keeps
    /// no state: the host counts the trials.
    /// </summary>
    [PropertyChoiceTitle("Trial Count", "TrialCount")]
    [IntFieldDisplay("TrialCount", "Trial Count", 40, 1, int.MaxValue, "trials")]
    public abstract class TrialCountTerminationBase : CommonPropertyGroup
    {
        [DisplayInputField("TrialCount")]
        public int TrialCount { get; set; }

        private int? _trialCountOverride;

        /// <summary>
        /// Takes count in place of TrialCount, for this run only: the stored setting is kept.
        /// </summary>
        public void SetTrialCountOverride(int count)
        {
            _trialCountOverride = count;
        }

        public bool IsDone(int trials, int reversals) => trials >= (_trialCountOverride ?? TrialCount);

        public JsonValue SerializeState() => JsonValue.Null;

        public void DeserializeState(JsonValue json)
        {
        }
    }
}
