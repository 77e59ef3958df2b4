/// <summary>
/// The new DMCC Stroop task, on NewMuri.Core: the twin of DmccStroopTaskModePanel, run from a
/// NewDmccStroopTaskStageInfo. It has no hub-managed path.
/// </summary>
public class NewDmccStroopTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewDmccStroop.DmccStroopTaskController();
    }

    protected Stimuli.NewDmccStroopTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewDmccStroopTaskStageInfo;

    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times are narrowed
        // to float for the timing config.
        return new NewDmccStroop.DmccStroopTaskConfig
        {
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new NewDmccStroop.DmccStroopTimingConfig
            {
                stimulusDuration = (float)StageInfo.StimulusDuration,
                iti = (float)StageInfo.ITIDuration,
                trialTimeoutTime = (float)StageInfo.TrialTimeoutTime,
                blankDuration = (float)StageInfo.BlankDuration
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            isLinearLayout = StageInfo.UseLinearLayout,
            showKeyLabels = StageInfo.ShowKeyLabels,
            UseTrialCount = StageInfo.UseTrialCount,
            TrialCount = StageInfo.TrialCount,
            SelectorAlgorithm = StageInfo.Algorithm,
            TimeConstraint = StageInfo.TimeConstraint
        };
    }
}
