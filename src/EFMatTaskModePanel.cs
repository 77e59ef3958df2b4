/*
 * Runs one EFMat task part inside the battery. BeginTask stores the stage info and script context
 * and calls DoBeginTask, which a subclass overrides to set its logging metadata (and skin) before
 * BeginEFMatTask; subclasses that take their own stage type call BeginEFMatTask from their own
 * BeginTask. BeginEFMatTask creates the controller (CreateController) and begins it; when it is
 * done the battery advances, or aborts after a confirmed quit.
 */
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using EFMat;
using Stimuli;
using TaskPattern;
using UnityEngine;

public class EFMatTaskModePanel : ModePanel
{
    [SerializeField]
    protected QuitPanelViewElements quitPanelViewElements;
    protected QuitPanel _quitPanel;
    protected bool _isAborting = false;

    protected GeneralBatteryStageInfo baseStageInfo;
    protected GlobalRuntimeContext scriptContext;
    protected EFMatLoggingMeta _loggingMeta;
    protected EFMatGeneralTaskController _controller;

    public void BeginTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        this.baseStageInfo = baseStageInfo;
        this.scriptContext = scriptContext;
        DoBeginTask(baseStageInfo);
    }

    protected virtual void DoBeginTask(GeneralBatteryStageInfo baseStageInfo)
    {
        _loggingMeta = new EFMatLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
        BeginEFMatTask(baseStageInfo, scriptContext);
        ShowQuitPanel();
    }

    protected void BeginEFMatTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Stored first: CreateController builds the task config from them.
        this.baseStageInfo = baseStageInfo;
        this.scriptContext = scriptContext;
        _isAborting = false;
        _controller = CreateController();
        _controller.Begin(ControllerDone);
    }

    // abstract
    protected virtual EFMatGeneralTaskController CreateController()
    {
        throw new NotSupportedException();
    }

    protected virtual void ControllerDone(ITaskController controller)
    {
        FinishTask();
    }

    protected void ShowQuitPanel()
    {
        if (_quitPanel == null)
        {
            _quitPanel = new QuitPanel();
        }
        _quitPanel.Present(true, quitPanelViewElements, OnConfirmedQuit);
    }

    protected virtual void OnConfirmedQuit()
    {
        _isAborting = true;
        FinishTask();
    }

    // should be called after the task has finished
    protected virtual void FinishTask()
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

    #region ModePanel

    public override void FocusAcquired() { }
    public override void FocusLost() { }

    #endregion ModePanel
}
