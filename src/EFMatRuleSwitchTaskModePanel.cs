/*
 * Turns the rule-switch stage's settings into the rule-switch controller's config. The base panel
 * calls CreateController from BeginEFMatTask, after baseStageInfo is stored and, on the base
 * DoBeginTask path, after _loggingMeta is built, so both are set by the time this code reads them.
 */
using EFMat;
using EFMatCongruency;
using EFMatRuleSwitch;

using Stimuli;

using UnityEngine;

/// <summary>
/// Rule-switch panel. It builds the rule-switch controller over its view elements, with a config
/// from the stage's settings.
/// </summary>
public class EFMatRuleSwitchTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatRuleSwitchTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        return new EFMatRuleSwitchTaskController().Configure(new EFMatRuleSwitchTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        });
    }

    private EFMatRuleSwitchTaskConfig CreateTaskConfig()
    {
        // The stage info must be an EFMatRuleSwitchTaskStageInfo: with any other type the cast
        // gives null and the next line throws.
        EFMatRuleSwitchTaskStageInfo info = baseStageInfo as EFMatRuleSwitchTaskStageInfo;
        // This writes to the panel's shared _loggingMeta, the same object handed on as LoggingMeta
        // below.
        _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;
        return new EFMatRuleSwitchTaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnly = info.TaskOnly,
            enableTutorial = info.EnableTutorial,
            enablePractice = info.EnablePractice,
            enableRemedial = info.EnableRemedial,
            singlePracticeErrorsForRemedial = info.SinglePracticeErrorsForRemedial,
            mixedPracticeErrorsForRemedial = info.MixedPracticeErrorsForRemedial,
            TimingConfig = new EFMatCongruencyTimingConfig()
            {
                responseTime = (float)info.ResponseTime,
                feedbackTime = (float)info.FeedbackTime,
                itiTime = (float)info.ITITime
            }
        };
    }
}
