/*
 * Builds the PASAT task controller for this panel. The serialized view elements are passed in
 * unchanged, and each CreateController call makes a new task config from the stage info, copying
 * its flags, the remedial error count, the sum range and the three timings.
 */
using EFMat;
using EFMatPasat;

using Stimuli;

using UnityEngine;

/// <summary>
/// PASAT panel. It builds the PASAT controller over its view elements, with a config from the
/// stage's settings.
/// </summary>
public class EFMatPasatTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatPasatTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        return new EFMatPasatTaskController().Configure(new EFMatPasatTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        });
    }

    private EFMatPasatTaskConfig CreateTaskConfig()
    {
        // The stage's base info is read as PASAT stage info, and its timing values are narrowed to
        // float for the timing config.
        EFMatPasatTaskStageInfo info = baseStageInfo as EFMatPasatTaskStageInfo;
        return new EFMatPasatTaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnly = info.TaskOnly,
            enableTutorial = info.EnableTutorial,
            enablePractice = info.EnablePractice,
            enableRemedial = info.EnableRemedial,
            practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
            minSum = info.MinSum,
            maxSum = info.MaxSum,
            TimingConfig = new EFMatPasatTimingConfig()
            {
                ResponseTime = (float)info.ResponseTime,
                stimDisplayTime = (float)info.StimDisplayTime,
                feedbackTime = (float)info.FeedbackTime
            }
        };
    }
}
