/// <summary>
/// The new Simon-squared task, on NewMuri.Core: the twin of LanneVoTaskModePanel, run from a
/// NewLanneVoTaskStageInfo.
/// </summary>
public class NewLanneVoTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewLanneVo.LanneVoTaskController();
    }

    protected Stimuli.NewLanneVoTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewLanneVoTaskStageInfo;

    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times are narrowed
        // to float for the timing config, whose response timeout the trial's sequences read.
        return new NewLanneVo.LanneVoTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableNewTutorial = StageInfo.EnableNewTutorial,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            enableAssessment = StageInfo.EnableAssessment,
            TimingConfig = new NewLanneVo.LanneVoTimingConfig
            {
                itiDuration = (float)StageInfo.ITIDuration,
                responseTimeoutTime = (float)StageInfo.TrialTimeoutTime
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            UseTrialCount = StageInfo.UseTrialCount,
            TrialCount = StageInfo.TrialCount,
            SelectorAlgorithm = StageInfo.Algorithm,
            TimeConstraint = StageInfo.TimeConstraint,
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile
        };
    }
}
