using DirectionTask;
using DirectionTask.Input;

/// <summary>
/// Interface used to retrieve parameters from monometric stages
/// </summary>
public interface IRunnerStageInfo
{
    bool EnableTutorial { get; }
    IInterTrialsTimeMS TrialIntervalMs { get; }
    IStimulusDirection StimulusDirection { get; }
    InputMode InputMode { get; }
    /// <summary>
    /// UseTimeOut and TimeOutTime are separate, so a time can be set while the timeout is disabled.
    /// </summary>
    bool UseTimeOut { get; }
    ITimeOutTimeMS TimeOutTime { get; }
}
