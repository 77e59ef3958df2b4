/// <summary>
/// The new 2-back, on NewMuri.Core: the twin of Back2TaskModePanel, run from a
/// NewBack2TaskStageInfo.
/// </summary>
public class NewBack2TaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewBack2.Back2TaskController();
    }

    protected Stimuli.NewBack2TaskStageInfo StageInfo => baseStageInfo as Stimuli.NewBack2TaskStageInfo;

    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times are narrowed
        // to float for the timing config. A trial file not downloaded leaves the dataset's.
        return new NewBack2.Back2TaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new NewBack2.Back2TimingConfig
            {
                itiDuration = (float)StageInfo.ITIDuration,
                stimDisplayTime = (float)StageInfo.StimulusDisplayTime,
                responseTimeOutTime = (float)StageInfo.ResponseTimeOutTime,
                noResponseRequiredTimeOutTime = (float)StageInfo.NoResponseRequiredTimeoutTime
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile?.DownloadPath
        };
    }
}
