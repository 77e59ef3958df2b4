using BGC.Parameters.Algorithms;
using Stimuli.REABXTask;

namespace Stimuli
{
    /// <summary>
    /// Settings for a task that presents a target cue, a standard cue and then a stimulus. Each has
    /// its own label and body text, and a binary outcome algorithm scores the result.
    /// </summary>
    public interface IREABXTask
    {
        // Signal present label, shows for a duration during playback
        string TargetLabel { get; }

        // Signal absent label, shows for a duration during playback
        string StandardLabel { get; }

        // Stimulus label, played after first two
        string StimulusLabel { get; }

        // Signal present body, played after label, until changes to next label or response
        string TargetBody { get; }

        // Signal absent body text
        string StandardBody { get; }

        // Stimulus body text
        string StimulusBody { get; }

        // Time between consecutive stims
        double InterStimulusInterval { get; }

        // Minimum length of time between stims
        double MinimumStimulusInterval { get; }

        // Size of a block, with equal numbers of trials and targets within
        int TrialsPerBlock { get; }

        // Number of targets per block
        int TargetsPerBlock { get; }

        // Consecutive number of correct trials necessary to pass task
        int CorrectTrialThreshold { get; }

        // Controls the swipe orientation of the task.
        SwipeTargetDirection SwipeTargetDirection { get; }

        /// <summary>
        /// The two cue displays are configured separately, so target and standard precursors can
        /// differ in scale and position.
        /// </summary>
        PrecursorDisplay ShowTargetCue { get; } // Scale and position of target precursor

        PrecursorDisplay ShowStandardCue { get; } // Scale and position of standard precursor
        
        /// <summary>
        /// The three replay flags are independent, so enabling one replay does not enable the
        /// others.
        /// </summary>
        bool AllowTargetCueReplay { get; } // Ability to replay complete cue for target at cost of accuracy

        bool AllowStandardCueReplay { get; } // Ability to replay complete cue for standard at cost of accuracy

        bool AllowStimReplay { get; } // Ability to replay stimulus at cost of accuracy

        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
