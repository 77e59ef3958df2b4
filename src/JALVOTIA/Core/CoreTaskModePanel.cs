/*
 * Runs one task part inside the battery. BeginTask stores the stage info and script context.
 * DoBeginTask builds the logging metadata and then creates and starts the controller. The
 * controller's completion callback calls FinishTask, which advances the battery or aborts it,
 * depending on whether OnConfirmedQuit set _isAborting. Subclasses supply the controller and the
 * task config by overriding CreateController and CreateTaskConfig.
 */
using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace JALVOTIA.Core
{
    /// <summary>
    /// CoreTaskModePanel
    /// </summary>
    public class CoreTaskModePanel : ModePanel
    {

        [SerializeField]
        protected CoreTaskControllerViewElements ControllerViewElements;
        [SerializeField]
        protected EFMat.QuitPanelViewElements quitPanelViewElements;
        protected EFMat.QuitPanel _quitPanel;
        protected bool _isAborting = false;

        protected GeneralBatteryStageInfo baseStageInfo;
        protected GlobalRuntimeContext scriptContext;
        protected ICoreTaskLoggingMeta _loggingMeta;
        protected ICoreTaskController _controller;
        protected bool _partHasBegun = false;

        protected void BeginCoreTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
            // The config is built first: ConfigureControllerConfig fills in the view elements and
            // the task config. The created controller is then configured with it and cast with as,
            // so any controller that does not implement ICoreTaskController becomes null here.
            _controller = CreateController().Configure(ConfigureControllerConfig(CreateControllerConfig())) as ICoreTaskController;
            _controller.Begin(ControllerDone);
            ShowQuitPanel();
        }

        // abstract
        protected virtual ICoreTaskController CreateController() {
            // Every subclass must override this. Without an override, BeginTask fails with
            // NotSupportedException.
            throw new NotSupportedException();
        }

        protected virtual ICoreTaskControllerConfig CreateControllerConfig() {
            return new CoreTaskControllerConfig();
        }

        protected virtual ICoreTaskControllerConfig ConfigureControllerConfig(ICoreTaskControllerConfig config) {
            config.ViewElements = ControllerViewElements;
            config.TaskConfig = CreateTaskConfig();
            return config;
        }

        // abstract
        protected virtual ICoreTaskConfig CreateTaskConfig() {
            // Returns null unless a subclass supplies the task config that
            // ConfigureControllerConfig attaches.
            return null;
        }

        // abstract
        protected virtual void SetLoggingMeta(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
            // The script context is cast to RuntimeContext, so any other GlobalRuntimeContext type
            // throws InvalidCastException here.
            _loggingMeta = new PartLoggingMeta {
                serializedBatteryStageInfo = baseStageInfo.Serialize(),
                serializedScriptingContext = ((RuntimeContext)scriptContext).Serialize(),
            };
        }

        public void BeginTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
            // Stored in fields so that overrides and later steps can read them after BeginTask
            // returns.
            this.baseStageInfo = baseStageInfo;
            this.scriptContext = scriptContext;
            _isAborting = false;
            DoBeginTask(baseStageInfo, scriptContext);
        }

        // called once with definitions from current battery stage
        protected virtual void DoBeginTask(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext) {
            // The logging metadata is built before the controller is created and started.
            SetLoggingMeta(baseStageInfo, scriptContext);
            BeginCoreTask(baseStageInfo, scriptContext);
            ShowQuitPanel();
        }

        protected virtual void ControllerDone(ITaskController controller) {
            FinishTask();
        }

        protected virtual void ShowQuitPanel() {
            // When CanQuit is false, no quit panel is ever created.
            if (!CanQuit()) {
                return;
            }
            // Created lazily and only once, so repeated calls reuse the same panel.
            if (_quitPanel == null) {
                _quitPanel = new EFMat.QuitPanel();
            }
            _quitPanel.Present(true, quitPanelViewElements, OnConfirmedQuit);
        }

        protected virtual void OnConfirmedQuit() {
            // FinishTask reads this flag to choose aborting the battery over advancing to the next
            // stage.
            _isAborting = true;
            FinishTask();
        }

        protected virtual bool IsStudyMode() {
            return true;
        }

        protected virtual bool CanQuit() {
            return true;
        }

        // should be called after the task has finished
        protected virtual void FinishTask() {
            if (_isAborting) {
                BatteryManager.AbortBattery(true);
            }
            else BatteryManager.AdvanceBatteryStage();
        }

        #region ModePanel

        public override void FocusAcquired() { }
        public override void FocusLost() { }

        #endregion ModePanel
    }
}
