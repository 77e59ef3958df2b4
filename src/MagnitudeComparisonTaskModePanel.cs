/*
 * Runs the magnitude comparison task as a standalone mode panel, outside the EFMat panel
 * hierarchy. BeginTask builds a controller from the serialized view elements, the stage info, the
 * scripting context and whether player data is locked, starts it with a completion callback, and
 * offers a quit panel only when the data is not locked. Both ways out end in FinishTask, which
 * aborts the battery after a confirmed quit and otherwise advances to the next stage.
 */
using BGC.Scripting;
using BGC.UI.Panels;

using EFMat;

using Stimuli;

using UnityEngine;

public class MagnitudeComparisonTaskModePanel : ModePanel
{
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;

    private QuitPanel _quitPanel;
    private bool _isAborting;

    [SerializeField]
    private EFMatMagnitude.MagnitudeComparisonControllerViewElements controllerViewElements;
    private EFMatMagnitude.MagnitudeComparisonController _controller;

    /// <summary>
    /// Whether or not this part of the task has begun.
    /// </summary>
    private bool _partHasBegun = false;

    private EFMatMagnitude.MagnitudeComparisonController CreateController(MagnitudeComparisonTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        return new EFMatMagnitude.MagnitudeComparisonController(new EFMatMagnitude.MagnitudeComparisonControllerConfig()
        {
            viewElements = controllerViewElements,
            baseStageInfo = baseStageInfo,
            scriptContext = scriptContext,
            studyMode = IsStudyMode()
        });
    }

    public void BeginTask(MagnitudeComparisonTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Cleared on each start so a normal finish advances the battery even if an earlier run on
        // this panel was quit.
        _isAborting = false;
        _controller = CreateController(baseStageInfo, scriptContext);
        _controller.Begin(ControllerDone);

        ShowQuitPanel();
    }

    private void ControllerDone() {
        FinishTask();
    }

    private void ShowQuitPanel()
    {
        bool canQuit = CanQuit();

        if (!canQuit)
        {
            return;
        }

        // Created once and reused on later runs.
        if (_quitPanel == null)
        {
            _quitPanel = new QuitPanel();
        }

        _quitPanel.Present(canQuit, quitPanelViewElements, OnConfirmedQuit);
    }

    private void OnConfirmedQuit()
    {
        _isAborting = true;
        FinishTask();
    }

    private bool IsStudyMode()
    {
        return BGC.Users.PlayerData.GlobalData.IsLocked;
    }

    private bool CanQuit()
    {
        return !IsStudyMode();
    }

    /// <summary>
    /// Only OnConfirmedQuit sets _isAborting, so the controller's own completion always advances
    /// the stage unless a quit was confirmed first.
    /// </summary>
    private void FinishTask()
    {
        if (_isAborting)
        {
            BatteryManager.AbortBattery(true);
        }
        else
        {
            BatteryManager.AdvanceBatteryStage();
        }
    }

    public override void FocusAcquired() {

    }

    public override void FocusLost() {

    }
}
