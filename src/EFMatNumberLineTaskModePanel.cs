/*
 * Builds the number line controller from the stage info. It copies the stage's task-only type, its
 * tutorial, practice and remedial flags, the error limit, the number set, the submit button choice
 * and the three timings into one task config, and pairs that config with the panel's serialized
 * view elements.
 */
using EFMat;
using EFMatNumberLine;
using Stimuli;
using UnityEngine;

/// <summary>
/// Number line panel. It begins through the base DoBeginTask and applies no skin, so the
/// panel's own view elements are used.
/// </summary>
public class EFMatNumberLineTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatNumberLineTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        // If the stage info is of another type, the cast throws instead of yielding null.
        EFMatNumberLineTaskStageInfo info = (EFMatNumberLineTaskStageInfo)baseStageInfo;
        // The flag is set on _loggingMeta before that object is placed in the task config, so the
        // tasks log with it.
        _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;
        // The stage's three times are cast to float, in the order response, highlight and mark
        // display.
        return new EFMatNumberLineTaskController().Configure(new EFMatNumberLineTaskControllerConfig
        {
            viewElements = controllerViewElements,
            taskConfig = new EFMatNumberLineTaskConfig
            {
                taskOnlyType = info.TaskOnlyType,
                enableTutorial = info.EnableTutorial,
                enablePractice = info.EnablePractice,
                enableRemedial = info.EnableRemedial,
                usingRemedial = info.UsingRemedial,
                practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
                numberSetLabel = info.NumberType,
                useSubmit = info.UseSubmitButton,
                LoggingMeta = _loggingMeta,
                TimingConfig = new EFMatNumberlineTimingConfig
                {
                    responseTime = (float)info.ResponseTime,
                    highlightTime = (float)info.HighlightTime,
                    markDisplayTime = (float)info.MarkDisplayTime
                }
            }
        });
    }
}
