/// <summary>
/// The new multi-feature task, on NewMuri.Core, run from a NewSelneZoTaskStageInfo: its chosen
/// tutorials, then the task only (or, with practice trials and no trials, a practice and its
/// remedial round) or the assessment.
/// </summary>
public class NewSelneZoTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewSelneZo.SelneZoTaskController();
    }

    protected Stimuli.NewSelneZoTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewSelneZoTaskStageInfo;

    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // The stage's ITI is narrowed to float for the timing config, which the data source
        // writes into every item.
        return new NewSelneZo.SelneZoTaskConfig
        {
            LoggingMeta = _loggingMeta,
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            taskOnly = StageInfo.TaskOnly,
            enableAssessment = StageInfo.EnableAssessment,
            enableTutorial = StageInfo.EnableTutorial,
            enableTutorial2 = StageInfo.EnableTutorial2,
            enablePractice = StageInfo.EnablePractice,
            enablePractice2 = StageInfo.EnablePractice2,
            enableRemedial = StageInfo.EnableRemedial,
            enableRemedial2 = StageInfo.EnableRemedial2,
            TimingConfig = new NewSelneZo.SelneZoTimingConfig
            {
                itiDuration = (float)StageInfo.ITIDuration
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            fixedPracticeTrials2 = StageInfo.PracticeTrials2
        };
    }
}
