/*
 * Runs the flanker variant on top of the congruency panel. CreateTaskConfig turns a flanker stage
 * info into a flanker config, copying phase switches, stimulus type, timings, jitter bounds,
 * stimulus size and separation and the sequence algorithm, and otherwise falls back to defaults.
 * DoBeginTask overrides the base start hook: it applies a skin, records logging metadata from the
 * stage info and the inherited scriptContext, then starts the task and offers the quit panel.
 */
using System.Collections.Generic;
using System.Linq;

using BGC.Utility;

using EFMat;
using EFMatCongruency;
using EFMatFlanker;

using Stimuli;

using UnityEngine;

public class EFMatFlankerTaskModePanel : EFMatCongruencyTaskModePanel
{

    public GeneralPartLog trialLog;

    protected override EFMatGeneralTaskController CreateController()
    {
        return new EFMatFlankerTaskController().Configure(new EFMatCongruencyTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatFlankerTaskController;
    }

    private EFMatCongruencyTaskConfig CreateTaskConfig()
    {
        // Null for a missing or non-flanker stage info, which selects the defaults.
        EFMatFlankerTaskStageInfo info = baseStageInfo as EFMatFlankerTaskStageInfo;

        if (info != null)
        {
            // Goes onto the shared logging metadata rather than the config, so _loggingMeta must
            // already exist when this runs.
            _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;

            // panelScale 0.8 and the A/B offsets are fixed here rather than read from the stage
            // info; enableNewTutorial follows the stage's TutorialMode.
            return new EFMatFlankerTaskConfig()
            {

                taskOnlyType = info.TaskOnlyType,
                LoggingMeta = _loggingMeta,
                enableNewTutorial = info.TutorialMode,
                enableTutorial = info.EnableTutorial,
                enablePractice = info.EnablePractice,
                enableRemedial = info.EnableRemedial,
                stimType = info.StimType,
                TimingConfig = new EFMatFlankerTimingConfig()
                {
                    responseTime = (float)info.ResponseTime,
                    stimDisplayTime = (float)info.StimDisplayTime,
                    feedbackTime = (float)info.FeedbackTime,
                    itiTime = (float)info.ITITime
                },
                practiceRoundsPerStim = info.PracticeRoundsPerStim,
                usingJitter = info.UsingJitter,
                jitterAmount = info.JitterAmount,
                jitterVerticalBound = info.JitterVerticalBound,
                jitterHorizontalBound = info.JitterHorizontalBound,
                skipEndScreen = info.SkipEndScreen,
                practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
                stimSize = info.StimSize,
                stimSeparation = info.StimSeparation,
                algorithm = info.Algorithm,
                panelScale = 0.8f,
                offsetAX = 0.5f,
                offsetAY = 0.5f,
                offsetBX = -0.5f,
                offsetBY = 0.5f
            };
        }
        else
        {
            return CreateDefaultTaskConfig();
        }
    }

    /// <summary>
    /// Defaults are shapes, response 15, display 1, feedback 1.5, ITI 0.5, two practice rounds per
    /// stimulus, no jitter, practiceErrorsForRemedial 4, stimulus size 1 and a standard sequence
    /// with 16 assessment rounds per stimulus; enableNewTutorial is left unset.
    /// </summary>
    private EFMatCongruencyTaskConfig CreateDefaultTaskConfig()
    {
        return new EFMatFlankerTaskConfig()
        {
            taskOnlyType = EFMatCongruencyTaskConfig.TaskOnlyType.None,
            LoggingMeta = _loggingMeta,
            enableTutorial = true,
            enablePractice = true,
            enableRemedial = true,
            stimType = EFMatCongruencyDatasetItem.StimType.Shapes,
            TimingConfig = new EFMatCongruencyTimingConfig()
            {
                responseTime = 15f,
                stimDisplayTime = 1f,
                feedbackTime = 1.5f,
                itiTime = 0.5f
            },
            practiceRoundsPerStim = 2,
            usingJitter = false,
            skipEndScreen = true,
            practiceErrorsForRemedial = 4,
            stimSize = 1,
            algorithm = new EFMatFlankerStandardSequence() { AssessmentRoundsPerStim = 16 },
            panelScale = 0.8f,
            offsetAX = 0.5f,
            offsetAY = 0.5f,
            offsetBX = -0.5f,
            offsetBY = 0.5f
        };
    }

    /// <summary>
    /// Receives the general stage info, so the as-cast passed to ApplySkin is null for other stage
    /// types; ApplySkin returns early in that case.
    /// </summary>
    protected override void DoBeginTask(GeneralBatteryStageInfo baseStageInfo) {
        Debug.Log("[EFMatFlankerTaskModePanel] BeginTask\n");
        ApplySkin(baseStageInfo as EFMatFlankerTaskStageInfo);

        // Serialize is called on the general stage info, and scriptContext is the panel's
        // inherited field rather than a parameter.
        _loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };

        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    /// <summary>
    /// Parses a comma-separated list of integers, trimming spaces around each item: "3, 5,7" gives
    /// [3, 5, 7].
    /// </summary>
    private List<int> GenerateCustomTrialLength(string trialLength)
    {
        List<int> listTrial = new List<int>();
        string[] elementArray = trialLength.Split(',').Select(x => x.Trim()).ToArray();
        foreach (string element in elementArray)
        {
            // int.Parse throws on an empty or non-numeric item, so "3,,5" or an empty string fails
            // instead of skipping the item.
            int num = int.Parse(element);
            listTrial.Add(num);
        }
        return listTrial;
    }

    private void ApplySkin(EFMatFlankerTaskStageInfo stageInfo)
    {
        GameObject skinProviderObject = GameObject.Find("SkinProvider");
        Skin.SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<Skin.SkinProvider>() : null;
        // Also returns on a null stage info, which DoBeginTask can pass because it hands over an
        // as-cast.
        if (skinProvider == null || stageInfo == null)
        {
            return;
        }
        skinProvider.ApplySkin(stageInfo.SkinType);
        // Replaces the serialized elements; a provider result of another type leaves the field
        // null.
        controllerViewElements = skinProvider.GetControllerViewElements() as EFMatCongruencyTaskControllerViewElements;
    }
}
