/*
 * Adds two millisecond fields to the GoNoGo staircase algorithm: a maximum response window,
 * default 5000 and at least 150, bound under the key MaximumResponseTime, and a base step factor,
 * default 10 and at least 10.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;

namespace Stimuli
{
    [IntFieldDisplay("MaximumResponseTime", "Maximum Response Time", 5000, 150, int.MaxValue, "ms")]
    [IntFieldDisplay("BaseStepFactor", "Base Step Factor", 10, 10, int.MaxValue, "ms")]
    public class GoNoGoResponseWindowSimpleStaircaseDifficultyAlgorithm : GoNoGoSimpleStaircaseDifficultyAlgorithm
    {
        [DisplayInputField("MaximumResponseTime")]
        public int MaximumResponseWindow { get; set; }
        [DisplayInputField("BaseStepFactor")]
        public int BaseStepFactor { get; set; }
    }
}
