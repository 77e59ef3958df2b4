namespace ADHD.Progression
{
    /// <summary>
    /// A query-only view of saved progression; nothing here changes state. IsStepCompleted takes
    /// the session id first and the step index second, so check argument order at call sites.
    /// </summary>
    public interface IReadOnlyProgressionSavedState
    {
        /// <summary>
        /// checks if entire progression is completed
        /// </summary>
        /// <returns>bool</returns>
        bool IsAllCompleted();
        
        /// <summary>
        /// checks if a particular session has been completed
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns>bool</returns>
        bool IsSessionCompleted(string sessionId);
        
        /// <summary>
        /// checks if a particular stepIndex of a particular sessionId is completed 
        /// </summary>
        /// <param name="stepIndex"></param>
        /// <param name="sessionId"></param>
        /// <returns>bool</returns>
        bool IsStepCompleted(string sessionId, int stepIndex);
        
        /// <summary>
        /// Returns the current step index for a session.
        /// </summary>
        /// <param name="sessionId">The session id of the session</param>
        /// <returns>the current step index</returns>
        int GetCurrentStepIndexForSession(string sessionId);

        /// <summary>
        /// Returns the current step for a given session id.
        /// </summary>
        /// <param name="sessionId">The session id of the session</param>
        /// <returns>the current step </returns>
        ProgressionScheme.Step GetCurrentStepForSession(string sessionId);
    }
}
