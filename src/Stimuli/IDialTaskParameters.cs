using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Dial task settings. SetOutputStepValue and GetAlgorithm are inherited from
    /// IResponseCollectionTask.
    /// </summary>
    public interface IDialTaskParameters : IResponseCollectionTask
    {
        string TitleText { get; }
        string IncreaseText { get; }
        string DecreaseText { get; }
        bool MaskBounds { get; }
        double InterTrialDuration { get; } // Time in seconds from the end of a trial's response to the start of the next trial.
        double InterStimulusDuration { get; } // Time between presenting interim stimuli.
        /// <summary>
        /// Example: RotationsPerStep 0.5 means one full turn moves the dial two steps.
        /// </summary>
        double RotationsPerStep { get; } // Number of full rotations the dial needs to make to move a single step.
        int StepRange { get; } // How many steps the practice and real dials range over.
        int InitialStepValue { get; } // The step number the dial starts on.
        StepStatus SetStepValue(int stepNumber);
    }
}
