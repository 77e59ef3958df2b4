/// <summary>
/// The new hub task, on NewMuri.Core: the twin of MuriHubTaskModePanel, run from a
/// NewMuriHubTaskStageInfo.
/// </summary>
public class NewMuriHubTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewMuriHub.MuriHubTaskController();
    }

    protected Stimuli.NewMuriHubTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewMuriHubTaskStageInfo;

    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // The stage's times are narrowed to float for the timing config; LoggingMeta is set
        // before the controller is created.
        return new NewMuriHub.MuriHubTaskConfig
        {
            LoggingMeta = _loggingMeta,
            TimingConfig = new NewMuriHub.MuriHubTimingConfig
            {
                itiDurationSec = (float)StageInfo.ITIDuration,
                stimDisplayTime = (float)StageInfo.StimulusDisplayTime,
                trialTimoutTime = (float)StageInfo.TrialTimeoutTime,
            },
            fixedTrials = StageInfo.Trials,
        };
    }
}
