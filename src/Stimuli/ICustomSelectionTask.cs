using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// Settings for a four-button selection task whose responses are gathered by a response
    /// collection algorithm.
    /// </summary>
    public interface ICustomSelectionTask
    {
        // Time in seconds from the end of a trial's response to the start of the next trial.
        double InterTrialDuration { get; }

        // Time between presenting interim stimuli
        double InterStimulusDelay { get; }

        // Label for instructions text
        string InstructionsText { get; }

        // Label for the first button
        string Button1Text { get; }

        // Label for the second button
        string Button2Text { get; }

        // Label for the third button
        string Button3Text { get; }

        // Label for the fourth button
        string Button4Text { get; }

        /// <summary>
        ///     Submits the average value from a trial.
        /// </summary>
        /// <param name="responseValue">the response the user gave in their final submission</param>
        void SubmitAverageResponse(double responseValue);

        /// <summary>
        /// Returns the algorithm that drives response collection. SubmitAverageResponse reports
        /// each trial's final value back.
        /// </summary>
        IResponseCollectionAlgorithm GetAlgorithm();
    }
}
