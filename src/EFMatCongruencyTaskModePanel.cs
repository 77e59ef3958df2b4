/*
 * Builds a congruency task controller from the serialized view elements and a config that carries
 * this run's logging metadata, then starts it through the shared EFMat base. BeginTask sets
 * _loggingMeta before calling BeginEFMatTask, and CreateTaskConfig reads that field as it stands,
 * so a config built before BeginTask carries whatever the field held earlier.
 */
using BGC.Scripting;

using EFMat;
using EFMatCongruency;

using Stimuli;

using UnityEngine;

public class EFMatCongruencyTaskModePanel : EFMatTaskModePanel
{
    /// <summary>
    /// Protected so subclasses hand the same elements to their own controllers; some of them
    /// replace it from a skin provider before the task starts.
    /// </summary>
    [SerializeField]
    protected EFMatCongruencyTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        // The as-cast yields null if Configure returns some other controller type.
        return new EFMatCongruencyTaskController().Configure(new EFMatCongruencyTaskControllerConfig() {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatCongruencyTaskController;
    }

    private EFMatCongruencyTaskConfig CreateTaskConfig()
    {
        EFMatCongruencyTaskStageInfo info = baseStageInfo as EFMatCongruencyTaskStageInfo;

        return new EFMatCongruencyTaskConfig()
        {
            LoggingMeta = _loggingMeta
        };
    }

    public void BeginTask(EFMatCongruencyTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatCongruencyTaskModePanel] BeginTask\n");

        // Built before BeginEFMatTask so that any config created from it holds this run's
        // serialized stage info and scripting context.
        _loggingMeta = new EFMatLoggingMeta() {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };

        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }
}
