using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// Yes/no detection settings with an optional timeout, optional catch trials and forgiven false
    /// alarms. A binary outcome algorithm scores each trial.
    /// </summary>
    public interface IYesNoTask
    {
        // Time in seconds from the end of a trial's response to the start of the next trial.
        double InterTrialInterval { get; }
        
        // Label for instructions
        string PresentationText { get; }

        // Label for response prompt
        string ResponseText { get; }

        // Hides the response buttons on screen.
        bool HideButtons { get; }

        // Whether the yes no practice task has a timeout or not.
        bool HasTimeout();
        
        // Time after which an unanswered trial times out.
        double Timeout { get; }

        // Label for timeout text
        string TimeoutText { get; }

        // Turn on for some time, turn off after some time, for each instance of timeout.
        double TimeoutTextDuration { get; }
                
        // Whether there are catch trials.
        bool HasCatchTrials();

        // Label for error
        string ErrorText { get; }

        // Turn on for some time, turn off after some time, for each instance of an error
        double ErrorTextDuration { get; }

        /// <summary>
        ///     Returns the next catch trial that makes sense to place.
        /// </summary>
        /// <returns>the next catch trial</returns>
        int GetNextCatchTrial();

        // Get the number of false alarms forgiven
        int GetFalseAlarmsForgiven();

        /// <summary>
        /// Hands back summary counts, including timeouts and catch trials. averageResponseTime is a
        /// mean over trialCount trials.
        /// </summary>
        void NotifyStats(int trialCount, double averageResponseTime, int timeoutCount, int catchTrialCount, int falseAlarmCount);

        IBinaryOutcomeAlgorithm GetAlgorithm();
    }
}
