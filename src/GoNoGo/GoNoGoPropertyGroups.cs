/*
 * The go/no-go stage's own groups of settings: the kind of task, its discriminability
 * difficulties and its termination rules.
 */
using BGC.Parameters;

namespace GoNoGo
{
    /// <summary>
    /// The kind of task: go/no-go, where only the collectibles with the rule's properties are to be
    /// collected, or simple reaction time, where every collectible is.
    /// </summary>
    public interface ITaskParameters : IPropertyGroup
    {
    }

    [PropertyChoiceTitle("GoNoGo", "GoNoGoTaskParameters")]
    public class GoNoGoTaskParameters : CommonPropertyGroup, ITaskParameters
    {
    }

    [PropertyChoiceTitle("Simple Reaction Time", "SimpleRTTaskParameters")]
    public class SimpleRTTaskParameters : CommonPropertyGroup, ITaskParameters
    {
    }

    [PropertyChoiceTitle("Discriminability Difficulties", "DiscriminabilityDifficultyConfig")]
    public class DiscriminabilityDifficultyConfig : CommonPropertyGroup
    {
    }

    /// <summary>
    /// The assessment's number of collectible trials; a practice runs each of its trials once.
    /// </summary>
    [PropertyChoiceTitle("General", "GoNoGoGeneralTerminationRules")]
    [IntFieldDisplay("NumTrials", "Number of Collectible Trials", 20, 1, int.MaxValue)]
    public class GoNoGoGeneralTerminationRules : CommonPropertyGroup
    {
        [DisplayInputField("NumTrials")]
        public int NumTrials { get; set; }
    }

    /// <summary>
    /// Ends a task once this many of its responses of one kind were wrong; 0 never does.
    /// </summary>
    [PropertyChoiceTitle("Performance", "GoNoGoPerformanceTerminationRules")]
    [IntFieldDisplay("MaxErrors", "Max Errors (0: no limit)", 0, 0, int.MaxValue)]
    public class GoNoGoPerformanceTerminationRules : CommonPropertyGroup
    {
        [DisplayInputField("MaxErrors")]
        public int MaxErrors { get; set; }

        public bool IsReached(int errors) => MaxErrors > 0 && errors >= MaxErrors;
    }
}
