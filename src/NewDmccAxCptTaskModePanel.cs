/// <summary>
/// The new DMCC AX-CPT task, on NewJalvotia.Core: the twin of DmccAxCptTaskModePanel, run from a
/// NewDmccAxCptTaskStageInfo.
/// </summary>
public class NewDmccAxCptTaskModePanel : NewJalvotia.Core.CoreTaskModePanel
{
    /// <summary>
    /// Each call returns a new controller, so nothing carries over from an earlier run of this
    /// panel.
    /// </summary>
    protected override NewJalvotia.Core.ICoreTaskController CreateController()
    {
        return new NewDmccAxCpt.DmccAxCptTaskController();
    }

    /// <summary>
    /// An "as" cast that re-runs on every read. If the stage info is missing or of another type,
    /// this is null, and the first read in CreateTaskConfig throws a NullReferenceException.
    /// </summary>
    protected Stimuli.NewDmccAxCptTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewDmccAxCptTaskStageInfo;

    /// <summary>
    /// The stage's enable flags map one to one onto the config's flags. The fixed trial picks go
    /// across as strings and are not parsed here. FixedStimDuration is copied as a bool, with no
    /// narrowing. The data source, dataset and stimulus set are left null.
    /// </summary>
    protected override NewJalvotia.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times are narrowed
        // to float for the timing config.
        return new NewDmccAxCpt.DmccAxCptTaskConfig
        {
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableNewTutorial = StageInfo.EnableNewTutorial,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            enableTutorial2 = StageInfo.EnableTutorial2,
            enablePractice2 = StageInfo.EnablePractice2,
            enableRemedial2 = StageInfo.EnableRemedial2,
            enableAssessment = StageInfo.EnableAssessment,
            TimingConfig = new NewDmccAxCpt.DmccAxCptTimingConfig
            {
                cueDuration = (float)StageInfo.CueDuration,
                delayDuration = (float)StageInfo.DelayDuration,
                borderDuration = (float)StageInfo.BorderDuration,
                probeDuration = (float)StageInfo.ProbeDuration,
                itiDuration = (float)StageInfo.ITIDuration,
                response1Timeout = (float)StageInfo.Response1TimeoutTime,
                response2Timeout = (float)StageInfo.Response2TimeoutTime,
                fixedStimDuration = StageInfo.FixedStimDuration
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            fixedPracticeTrials2 = StageInfo.PracticeTrials2
        };
    }
}
