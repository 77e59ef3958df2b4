/*
 * Turns the fluency stage's settings into a task config and hands it, with the view elements
 * serialized on this panel, to a new fluency controller; each CreateController call builds a fresh
 * config.
 */
using EFMat;
using EFMatFluency;

using Stimuli;

using UnityEngine;

/// <summary>
/// Fluency panel. It builds the fluency controller over its view elements, with a config from the
/// stage's settings.
/// </summary>
public class EFMatFluencyTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatFluencyTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        // Each call returns a newly configured controller, so no config object is shared between
        // controllers.
        return new EFMatFluencyTaskController().Configure(new EFMatFluencyTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        });
    }

    private EFMatFluencyTaskConfig CreateTaskConfig()
    {
        // An as-cast: a stage info of another type gives null, and the first property read below
        // then throws NullReferenceException.
        EFMatFluencyTaskStageInfo info = baseStageInfo as EFMatFluencyTaskStageInfo;
        // Durations are narrowed to float by explicit casts, while assessmentTimer is copied as it
        // is; the practice and remedial builders ignore it and run with 0.
        return new EFMatFluencyTaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnly = info.TaskOnly,
            enableTutorial = info.EnableTutorial,
            enablePractice = info.EnablePractice,
            enableRemedial = info.EnableRemedial,
            enableAssessment = info.EnableAssessment,
            usingRemedial = info.UsingRemedial,
            skipScreens = info.SkipScreens,
            showTimer = info.ShowTimer,
            datasetList = info.DatasetList,
            numTrialsPerPracticeBlock = info.NumTrialsPerPracticeBlock,
            numTrialsPerBlock = info.NumTrialsPerBlock,
            practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
            feedbackSettings = info.FeedbackSettings,
            TimingConfig = new EFMatFluencyTimingConfig()
            {
                StimPrepDuration = (float)info.StimPrepDuration,
                CueDuration = (float)info.CueDuration,
                ResponseTime = (float)info.ResponseTime,
                feedbackTime = (float)info.FeedbackTime,
                itiTime = (float)info.ITITime,
                assessmentTimer = info.AssessmentTimer
            }
        };
    }
}
