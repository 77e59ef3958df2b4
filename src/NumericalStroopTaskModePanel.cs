/*
 * Runs the numerical Stroop task as a standalone mode panel with its own quit handling. BeginTask
 * clears the abort flag, creates a NumericalStroop controller from the view elements, stage info,
 * scripting context and the locked-data study flag, starts it with ControllerDone as its callback,
 * then shows the quit panel. Completion advances the battery stage, and a confirmed quit aborts
 * the battery instead.
 */
using BGC.Scripting;
using BGC.UI.Panels;

using EFMat;

using Stimuli;

using UnityEngine;

public class NumericalStroopTaskModePanel : ModePanel
{
    [SerializeField]
    private QuitPanelViewElements quitPanelViewElements;

    private QuitPanel _quitPanel;
    private bool _isAborting;

    [SerializeField]
    private NumericalStroop.NumericalStroopControllerViewElements controllerViewElements;
    private NumericalStroop.NumericalStroopController _controller;

    /// <summary>
    /// Whether or not this part of the task has begun.
    /// </summary>
    private bool _partHasBegun = false;

    private NumericalStroop.NumericalStroopController CreateController(NumericalStroopTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        return new NumericalStroop.NumericalStroopController(new NumericalStroop.NumericalStroopControllerConfig()
        {
            viewElements = controllerViewElements,
            baseStageInfo = baseStageInfo,
            scriptContext = scriptContext,
            studyMode = IsStudyMode()
        });
    }

    public void BeginTask(NumericalStroopTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Reset first so that completion is treated as a normal finish even after a quit in an
        // earlier run.
        _isAborting = false;
        _controller = CreateController(baseStageInfo, scriptContext);
        _controller.Begin(ControllerDone);

        ShowQuitPanel();
    }

    private void ControllerDone() {
        FinishTask();
    }

    /// <summary>
    /// Returns without showing anything when player data is locked, so the canQuit value passed to
    /// Present is always true.
    /// </summary>
    private void ShowQuitPanel()
    {
        bool canQuit = CanQuit();

        if (!canQuit)
        {
            return;
        }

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

    /// <summary>
    /// Locked global player data counts as study mode; that both disables quitting and is passed to
    /// the controller.
    /// </summary>
    private bool IsStudyMode()
    {
        return BGC.Users.PlayerData.GlobalData.IsLocked;
    }

    private bool CanQuit()
    {
        return !IsStudyMode();
    }

    /// <summary>
    /// AbortBattery(true) runs only after a confirmed quit; every other call moves the battery to
    /// its next stage.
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
