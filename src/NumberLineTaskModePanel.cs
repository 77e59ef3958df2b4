/*
 * Runs a number line stage inside a mode panel. BeginTask builds a controller from the stage info
 * and script context, and hands it FinishTask as its completion callback. Unless player data is
 * locked, a quit panel is shown as well. Confirming that panel marks the run as aborting, so
 * FinishTask aborts the battery instead of advancing it.
 */
using BGC.Scripting;
using BGC.UI.Panels;

using EFMat;

using Stimuli;

using UnityEngine;

/// <summary>
/// Number line panel that runs its own controller, which starts the scene's number line engine.
/// </summary>
public class NumberLineTaskModePanel : ModePanel
{
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;

    private QuitPanel _quitPanel;
    private bool _isAborting;

    [SerializeField]
    private NumberLineControllerViewElements controllerViewElements;
    private NumberLineController _controller;

    public void BeginTask(NumberLineTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Cleared on every start, so an abort from an earlier run does not make this run's finish
        // abort the battery.
        _isAborting = false;
        _controller = new NumberLineController(new NumberLineControllerConfig()
        {
            viewElements = controllerViewElements,
            baseStageInfo = baseStageInfo,
            scriptContext = scriptContext,
            studyMode = BGC.Users.PlayerData.GlobalData.IsLocked
        });
        _controller.Begin(FinishTask);

        // No quit panel is offered in study mode, while player data is locked.
        if (!BGC.Users.PlayerData.GlobalData.IsLocked)
        {
            _quitPanel = new QuitPanel();
            _quitPanel.Present(true, quitPanelViewElements, OnConfirmedQuit);
        }
    }

    private void OnConfirmedQuit()
    {
        _isAborting = true;
        FinishTask();
    }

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

    public override void FocusAcquired() { }

    public override void FocusLost() { }
}
