/*
 * Runs the Stroop variant on top of the comparison panel with a Stroop controller.
 * CreateTaskConfig overrides the base method and returns a Stroop config filled from a Stroop
 * stage info (stimulus type, timings, trials per condition, number of stimulus sizes, the min/max
 * range and minimum difference, remedial and submit settings), or else a default one. BeginTask
 * applies a skin, records logging metadata and then starts the task.
 */
using BGC.Scripting;

using EFMat;
using EFMatComparison;
using EFMatStroop;

using Stimuli;

using UnityEngine;

public class EFMatStroopTaskModePanel : EFMatComparisonTaskModePanel
{
    protected override EFMatGeneralTaskController CreateController()
    {
        // The Stroop config is passed in taskConfg under the base comparison config type.
        return new EFMatStroopController().Configure(new EFMatComparisonTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatStroopController;
    }

    protected override EFMatComparisonTaskConfig CreateTaskConfig()
    {
        // A null result, from a missing or different stage info, picks the defaults.
        EFMatStroopTaskStageInfo info = baseStageInfo as EFMatStroopTaskStageInfo;

        if (info != null)
        {
            // The reaction-time flag lives on the logging metadata, which must exist before this
            // runs.
            _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;

            // Unlike the magnitude panel, the stimulus type here comes from the stage info instead
            // of being fixed.
            EFMatStroopTaskConfig stroopConfig = new EFMatStroopTaskConfig()
            {
                taskOnlyType = info.TaskOnlyType,
                enableTutorial = info.EnableTutorial,
                enablePractice = info.EnablePractice,
                enableRemedial = info.EnableRemedial,
                LoggingMeta = _loggingMeta,
                stimType = info.StimType,
                TimingConfig = new EFMatStroopTimingConfig()
                {
                    highlightTime = (float)info.HighlightTime,
                    feedbackTime = (float)info.FeedbackTime,
                    responseTime = (float)info.ResponseTime
                },
                numberOfTrialsPerCondition = info.NumberOfTrialsPerCondition,
                numberOfStimulusSizes = info.NumberOfStimulusSizes,
                min = info.Min,
                max = info.Max,
                minDiff = info.MinDiff,
                usingRemedial = info.UsingRemedial,
                practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
                useSubmit = info.UseSubmitButton
            };

            return stroopConfig;
        }
        else
        {
            return CreateDefaultTaskConfig();
        }
    }

    /// <summary>
    /// Defaults are animal stimuli, highlight 0.5, feedback 1.5, response 15, 20 trials per
    /// condition across 2 stimulus sizes, min 2, max 6, minDiff 2, remedial on with
    /// practiceErrorsForRemedial 1, and the submit button on.
    /// </summary>
    private EFMatStroopTaskConfig CreateDefaultTaskConfig()
    {
        return new EFMatStroopTaskConfig()
        {
            taskOnlyType = EFMatStroopTaskConfig.TaskOnlyType.None,
            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,
            LoggingMeta = _loggingMeta,
            stimType = EFMatComparisonDatasetItem.StimType.Animals,
            TimingConfig = new EFMatStroopTimingConfig()
            {
                highlightTime = 0.5f,
                feedbackTime = 1.5f,
                responseTime = 15f
            },
            numberOfTrialsPerCondition = 20,
            numberOfStimulusSizes = 2,
            min = 2,
            max = 6,
            minDiff = 2,
            usingRemedial = true,
            practiceErrorsForRemedial = 1,
            useSubmit = true
        };
    }

    public void BeginTask(EFMatStroopTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatStroopTaskModePanel] BeginTask\n");
        // The skin goes before the metadata and BeginEFMatTask, so the skinned view elements are
        // in place when the task starts.
        ApplySkin(baseStageInfo);

        _loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    /// <summary>
    /// Leaves everything unchanged when the scene has no SkinProvider object or component, and
    /// expects a non-null stageInfo once a provider is found.
    /// </summary>
    private void ApplySkin(EFMatStroopTaskStageInfo stageInfo)
    {
        GameObject skinProviderObject = GameObject.Find("SkinProvider");
        Skin.SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<Skin.SkinProvider>() : null;
        if (skinProvider == null)
        {
            return;
        }
        skinProvider.ApplySkin(stageInfo.SkinType);
        // A provider result that is not comparison view elements sets the field to null.
        controllerViewElements = skinProvider.GetControllerViewElements() as EFMatComparisonTaskControllerViewElements;
    }
}
