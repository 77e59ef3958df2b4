/*
 * Runs the magnitude variant on top of the comparison panel, building a magnitude controller whose
 * config is a comparison config with number stimuli. CreateTaskConfig overrides the base method
 * and copies phase switches, number set, highlight, feedback and response timings, submit-button
 * use and remedial settings from a magnitude stage info, or else uses defaults. BeginTask applies
 * a skin first, then records logging metadata and starts the task.
 */
using BGC.Scripting;

using EFMat;
using EFMatComparison;
using EFMatMagnitude;

using Stimuli;

using UnityEngine;

public class EFMatMagnitudeTaskModePanel : EFMatComparisonTaskModePanel
{
    protected override EFMatGeneralTaskController CreateController()
    {
        return new EFMatMagnitudeController().Configure(new EFMatComparisonTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatMagnitudeController;
    }

    /// <summary>
    /// Being an override, any base-class call to CreateTaskConfig also resolves to this version.
    /// </summary>
    protected override EFMatComparisonTaskConfig CreateTaskConfig()
    {
        EFMatMagnitudeTaskStageInfo info = baseStageInfo as EFMatMagnitudeTaskStageInfo;

        if (info != null)
        {
            // Set on the logging metadata, which the config then carries through LoggingMeta.
            _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;
            // The stimulus type is fixed to numbers; which numbers are used comes from the stage's
            // NumberType.
            return new EFMatComparisonTaskConfig() {
                taskOnlyType = info.TaskOnlyType,
                enableTutorial = info.EnableTutorial,
                enablePractice = info.EnablePractice,
                enableRemedial = info.EnableRemedial,
                LoggingMeta = _loggingMeta,
                stimType = EFMatComparisonDatasetItem.StimType.Numbers,
                numberSetLabel = info.NumberType,
                TimingConfig = new EFMatMagnitudeTimingConfig() {
                    highlightTime = (float)info.HighlightTime,
                    feedbackTime = (float)info.FeedbackTime,
                    responseTime = (float)info.ResponseTime
                },
                useSubmit = info.UseSubmitButton,
                usingRemedial = info.UsingRemedial,
                practiceErrorsForRemedial = info.PracticeErrorsForRemedial

            };
        }
        else
        {
            return CreateDefaultTaskConfig();
        }
    }

    /// <summary>
    /// Defaults are whole numbers, highlight 0.5, feedback 1.5, response 15, the submit button on,
    /// and remedial on with practiceErrorsForRemedial 1.
    /// </summary>
    private EFMatComparisonTaskConfig CreateDefaultTaskConfig()
    {
        return new EFMatComparisonTaskConfig()
        {
            taskOnlyType = EFMatComparisonTaskConfig.TaskOnlyType.None,
            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,
            LoggingMeta = _loggingMeta,
            stimType = EFMatComparisonDatasetItem.StimType.Numbers,
            numberSetLabel = EFMatComparisonDatasetItem.NumberSetLabel.WholeNumbers,
            TimingConfig = new EFMatMagnitudeTimingConfig()
            {
                highlightTime = 0.5f,
                feedbackTime = 1.5f,
                responseTime = 15f
            },
            useSubmit = true,
            usingRemedial = true,
            practiceErrorsForRemedial = 1
        };
    }

    public void BeginTask(EFMatMagnitudeTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatMagnitudeTaskModePanel] BeginTask\n");
        // Called before BeginEFMatTask so controllerViewElements holds the skinned elements from
        // then on; ApplySkin reads SkinType directly, so this path expects a non-null stage info.
        ApplySkin(baseStageInfo);

        _loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };

        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    /// <summary>
    /// If no SkinProvider object or component is found, nothing changes; otherwise the skin is
    /// applied and the provider's view elements, cast to comparison view elements (null if of
    /// another type), replace the serialized ones.
    /// </summary>
    private void ApplySkin(EFMatMagnitudeTaskStageInfo stageInfo)
    {
        GameObject skinProviderObject = GameObject.Find("SkinProvider");
        Skin.SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<Skin.SkinProvider>() : null;
        if (skinProvider == null)
        {
            return;
        }
        skinProvider.ApplySkin(stageInfo.SkinType);
        controllerViewElements = skinProvider.GetControllerViewElements() as EFMatComparisonTaskControllerViewElements;
    }
}
