/*
 * Runs the countermanding variant on top of the congruency panel, building a countermanding
 * controller with a congruency config. CreateTaskConfig copies phase switches, round counts and
 * timings from a countermanding stage info and pins the rest (shape stimuli, cue time, jitter,
 * layout); with no such stage info it falls back to a full set of defaults. BeginTask first
 * applies a skin, which may swap the view elements the controller receives, then records logging
 * metadata and starts the task.
 */
using BGC.Scripting;

using EFMat;
using EFMatCongruency;
using EFMatCountermanding;

using Stimuli;

using UnityEngine;

public class EFMatCountermandingTaskModePanel : EFMatCongruencyTaskModePanel
{
    protected override EFMatGeneralTaskController CreateController()
    {
        // taskConfg receives the config from this class's private CreateTaskConfig, not the base
        // panel's method of the same name.
        return new EFMatCountermandingController().Configure(new EFMatCongruencyTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatCountermandingController;
    }

    private EFMatCongruencyTaskConfig CreateTaskConfig()
    {
        // Null for a missing or differently typed stage info, which selects the defaults below.
        EFMatCountermandingTaskStageInfo info = baseStageInfo as EFMatCountermandingTaskStageInfo;

        if (info != null)
        {
            // Only the phase switches, the response, ITI and feedback timings, the minimum-correct
            // counts and the round counts come from the stage info; shape stimuli, cue time 0.5, 1
            // practice and 16 assessment rounds per stimulus, jitter on, end-screen skipping,
            // panel scale 0.8 and offsets A at (0.5, 0.5) and B at (-0.5, 0.5) are fixed here.
            return new EFMatCongruencyTaskConfig()
            {
                taskOnlyType = info.TaskOnlyType,
                enableTargetTutorial = info.EnableTargetTutorial,
                enableTargetPractice = info.EnableTargetPractice,
                enableTargetRemedial = info.EnableTargetRemedial,
                enableTargetAssessment = info.EnableTargetAssessment,
                enableNonTargetTutorial = info.EnableNonTargetTutorial,
                enableNonTargetPractice = info.EnableNonTargetPractice,
                enableNonTargetRemedial = info.EnableNonTargetRemedial,
                enableNonTargetAssessment = info.EnableNonTargetAssessment,
                enableMixedTutorial = info.EnableMixedTutorial,
                enableMixedPractice = info.EnableMixedPractice,
                enableMixedRemedial = info.EnableMixedRemedial,
                LoggingMeta = _loggingMeta,
                stimType = EFMatCongruencyDatasetItem.StimType.Shapes,
                TimingConfig = new EFMatCongruencyTimingConfig()
                {
                    responseTime = (float)info.ResponseTime,
                    itiTime = (float)info.ITITime,
                    feedbackTime = (float)info.FeedbackTime
                },
                cueTime = 0.5f,
                practiceRoundsPerStim = 1,
                assessmentRoundsPerStim = 16,
                usingJitter = true,
                skipEndScreen = true,
                numPracticeMinCorrect = info.NumPracticeMinCorrect,
                numMixedPracticeMinCorrect = info.NumMixedPracticeMinCorrect,
                numPracticeRoundsEachSide = info.NumPracticeRoundsEachSide,
                numTrainingRoundsEachSide = info.NumTrainingRoundsEachSide,
                numMixedPracticeLeftTargetRounds = info.NumMixedPracticeLeftTargetRounds,
                numMixedPracticeRightTargetRounds = info.NumMixedPracticeRightTargetRounds,
                numMixedPracticeLeftNonTargetRounds = info.NumMixedPracticeLeftNonTargetRounds,
                numMixedPracticeRightNonTargetRounds = info.NumMixedPracticeRightNonTargetRounds,
                numMixedLeftTargetRounds = info.NumMixedLeftTargetRounds,
                numMixedRightTargetRounds = info.NumMixedRightTargetRounds,
                numMixedLeftNonTargetRounds = info.NumMixedLeftNonTargetRounds,
                numMixedRightNonTargetRounds = info.NumMixedRightNonTargetRounds,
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

    private EFMatCongruencyTaskConfig CreateDefaultTaskConfig()
    {
        // Defaults enable every phase and use response 15, feedback 1.5 and display 1, practice
        // needing 2 correct (3 in mixed practice), 2 practice and 6 training rounds per side, one
        // mixed-practice round of each of the four left/right target/non-target kinds, and 12
        // mixed rounds of each kind, 48 in all.
        return new EFMatCongruencyTaskConfig()
        {
            taskOnlyType = EFMatCongruencyTaskConfig.TaskOnlyType.None,
            enableTargetTutorial = true,
            enableTargetPractice = true,
            enableTargetRemedial = true,
            enableTargetAssessment = true,
            enableNonTargetTutorial = true,
            enableNonTargetPractice = true,
            enableNonTargetRemedial = true,
            enableNonTargetAssessment = true,
            enableMixedTutorial = true,
            enableMixedPractice = true,
            enableMixedRemedial = true,
            LoggingMeta = _loggingMeta,
            stimType = EFMatCongruencyDatasetItem.StimType.Shapes,
            TimingConfig = new EFMatCongruencyTimingConfig()
            {
                stimDisplayTime = 1f,
                responseTime = 15f,
                feedbackTime = 1.5f
            },
            cueTime = 0.5f,
            practiceRoundsPerStim = 1,
            assessmentRoundsPerStim = 16,
            usingJitter = true,
            skipEndScreen = true,
            numPracticeMinCorrect = 2,
            numMixedPracticeMinCorrect = 3,
            numPracticeRoundsEachSide = 2,
            numTrainingRoundsEachSide = 6,
            numMixedPracticeLeftTargetRounds = 1,
            numMixedPracticeRightTargetRounds = 1,
            numMixedPracticeLeftNonTargetRounds = 1,
            numMixedPracticeRightNonTargetRounds = 1,
            numMixedLeftTargetRounds = 12,
            numMixedRightTargetRounds = 12,
            numMixedLeftNonTargetRounds = 12,
            numMixedRightNonTargetRounds = 12,
            panelScale = 0.8f,
            offsetAX = 0.5f,
            offsetAY = 0.5f,
            offsetBX = -0.5f,
            offsetBY = 0.5f
        };
    }

    public void BeginTask(EFMatCountermandingTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatCountermandingTaskModePanel] BeginTask\n");
        // Runs before BeginEFMatTask, so any controller built from controllerViewElements during
        // or after that call gets the skinned elements.
        ApplySkin(baseStageInfo);

        // Both config paths put this object into LoggingMeta, so every config this panel creates
        // carries the serialized stage info and scripting context.
        _loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };

        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    /// <summary>
    /// Looks up a scene object named SkinProvider; if the object or its component is missing,
    /// neither the skin nor the view elements change.
    /// </summary>
    private void ApplySkin(EFMatCountermandingTaskStageInfo stageInfo)
    {
        GameObject skinProviderObject = GameObject.Find("SkinProvider");
        Skin.SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<Skin.SkinProvider>() : null;
        if (skinProvider == null)
        {
            return;
        }
        // Expects a non-null stageInfo here, since SkinType is read directly once a provider is
        // found.
        skinProvider.ApplySkin(stageInfo.SkinType);
        // The provider's elements replace the serialized ones; if they are not countermanding view
        // elements the cast gives null and the field becomes null.
        controllerViewElements = skinProvider.GetControllerViewElements() as EFMatCountermanding.EFMatCountermandingTaskControllerViewElements;
    }
}
