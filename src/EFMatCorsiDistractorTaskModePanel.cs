/*
 * Runs the Corsi distractor variant on top of the congruency panel: CreateController builds a
 * Corsi controller and fills it with a config from this class's own private CreateTaskConfig. When
 * the stage info is a Corsi stage info, its timings, drag mode and reaction-time flag are copied
 * in; otherwise fixed defaults are used. BeginTask records logging metadata before starting the
 * task.
 */
using BGC.Scripting;

using EFMat;
using EFMatCongruency;
using EFMatCorsiDistractor;

using Stimuli;

using UnityEngine;

public class EFMatCorsiDistractorTaskModePanel : EFMatCongruencyTaskModePanel
{
    protected override EFMatGeneralTaskController CreateController()
    {
        return new EFMatCorsiDistractorController().Configure(new EFMatCongruencyTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatCorsiDistractorController;
    }

    /// <summary>
    /// Private, so it does not replace the base panel's method of the same name; only this class's
    /// CreateController reaches it.
    /// </summary>
    private EFMatCongruencyTaskConfig CreateTaskConfig()
    {
        // Null when baseStageInfo is null or of another stage type, which routes to the defaults.
        EFMatCorsiDistractorTaskStageInfo info = baseStageInfo as EFMatCorsiDistractorTaskStageInfo;

        if (info != null)
        {
            // Written onto _loggingMeta itself, so that object must already exist when this runs.
            _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;

            return new EFMatCorsiDistractorTaskConfig()
            {
                LoggingMeta = _loggingMeta,
                TimingConfig = new EFMatCorsiDistractorTimingConfig()
                {
                    responseTime = (float)info.ResponseTime,
                    feedbackTime = (float)info.FeedbackTime,
                    itiTime = (float)info.ITITime,
                    stimDisplayTime = (float)info.StimDisplayTime,
                    preTaskTime = (float)info.PreTaskTime
                },
                UsingDragMode = info.UsingDragMode
            };
        }
        else
        {
            return CreateDefaultTaskConfig();
        }
    }

    /// <summary>
    /// Fallback timings are response 15, feedback 1.5, ITI 0.5, display 1 and pre-task 0.5;
    /// UsingDragMode and the reaction-time flag are left as they are.
    /// </summary>
    private EFMatCorsiDistractorTaskConfig CreateDefaultTaskConfig()
    {
        return new EFMatCorsiDistractorTaskConfig()
        {
            LoggingMeta = _loggingMeta,
            TimingConfig = new EFMatCorsiDistractorTimingConfig()
            {
                responseTime = 15f,
                feedbackTime = 1.5f,
                itiTime = 0.5f,
                stimDisplayTime = 1f,
                preTaskTime = 0.5f
            }
        };
    }

    public void BeginTask(EFMatCorsiDistractorTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatCorsiDistractorTaskModePanel] BeginTask\n");

        _loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };

        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }
}
