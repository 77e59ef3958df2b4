using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// Open-interval timing, labels and false-alarm forgiveness. A binary outcome algorithm scores
    /// each trial.
    /// </summary>
    public interface IOpenIntervalTask
    {
        // Length of duration between playing interval and when to check for response
        double GetPreStimulusInterval();

        // Length of duration to listen for responses
        double ResponseTimeInterval { get; }

        // Length of time that occur as feedback after a correct response is given
        double FeedbackDuration { get; }

        // Label for instructions
        string InstructionsText { get; }

        // Label for error
        string ErrorText { get; }

        // Turn on for some time, turn off after some time, for each instance of an error
        double ErrorTextDuration { get; }

        // Get the number of false alarms forgiven
        int GetFalseAlarmsForgiven();

        /// <summary>
        /// Hands back summary counts. averageResponseTime is a mean taken over trialCount trials.
        /// </summary>
        void NotifyStats(int trialCount, double averageResponseTime, int falseAlarmCount);

        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
