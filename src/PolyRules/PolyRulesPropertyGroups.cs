/*
 * The PolyRules stage's choices of how trials are made and when the task ends.
 */
using BGC.Parameters;

namespace PolyRules {
    public interface ITrialGenerationProperties : IPropertyGroup { }

    /// <summary>
    /// The data file's "TrialData", in order; the task ends when they run out.
    /// </summary>
    [PropertyChoiceTitle("Fixed Trials", "FixedTrialGenerationProperties")]
    public class FixedTrialGenerationProperties : CommonPropertyGroup, ITrialGenerationProperties { }

    /// <summary>
    /// Trials made at random from the data file's "AddRandomization" lists.
    /// </summary>
    [PropertyChoiceTitle("Random Trials", "RandomTrialGenerationProperties")]
    public class RandomTrialGenerationProperties : CommonPropertyGroup, ITrialGenerationProperties { }

    public interface ITerminationRules : IPropertyGroup {
        /// <summary>
        /// Whether the task ends before its next trial, given the totals of the trials so far
        /// (null before the first).
        /// </summary>
        bool ShouldTerminate(PolyRulesTaskAccumulatorOutput output);
    }

    /// <summary>
    /// Ends the task after its number of trials.
    /// </summary>
    [PropertyChoiceTitle("Default", "DefaultTerminationRules")]
    [IntFieldDisplay("NumTrials", "Number of Trials", 20, 1)]
    public class DefaultTerminationRules : CommonPropertyGroup, ITerminationRules {
        [DisplayInputField("NumTrials")]
        public int NumTrials { get; set; }

        public virtual bool ShouldTerminate(PolyRulesTaskAccumulatorOutput output) {
            return output != null && output.TotalTrials >= NumTrials;
        }
    }

    /// <summary>
    /// Ends the task after its number of trials, or earlier once this many were answered wrong or
    /// not at all (0: no limit).
    /// </summary>
    [PropertyChoiceTitle("Custom", "CustomTerminationRules")]
    [IntFieldDisplay("MaxErrors", "Max Errors (0: no limit)", 0, 0)]
    public class CustomTerminationRules : DefaultTerminationRules {
        [DisplayInputField("MaxErrors")]
        public int MaxErrors { get; set; }

        public override bool ShouldTerminate(PolyRulesTaskAccumulatorOutput output) {
            return base.ShouldTerminate(output) || output != null && MaxErrors > 0 && output.TotalIncorrect >= MaxErrors;
        }
    }
}
