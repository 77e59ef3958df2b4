/*
 * Links the editor-defined base stage to the base task controller. When the framework asks for a
 * controller, the bootstrapper builds a fresh default XRPsysBaseTaskConfig, keeps it in a field,
 * and passes it with the shared view elements to the new controller's Configure call. The stage
 * info class carries no task parameters of its own; it only supplies the text the editor shows for
 * the stage.
 */
namespace Stimuli {

    using Stimuli.Serialization.Migration;
    using Stimuli.Utilities;

    using BGC.Parameters;

    using XRPsys;
    using MoreMountains.Tools;

    /// <summary>
    /// Connector class that bridges the data-defined XRPsysBaseStageInfo battery data with the hard coded
    /// XRPsys base task, and encapsulates this relationship within this library.
    /// </summary>
    public class XRPsysBaseBootstrapper : GeneralTaskBootstrapper {

        /// <summary>
        /// Holds the config most recently built by CreateTaskConfig; each controller creation
        /// replaces it with a new object rather than reusing the old one.
        /// </summary>
        private XRPsysBaseTaskConfig taskConfig;

        /// <summary>
        /// Strongly-typed accsessor for the XRPsysBaseStageInfo encapsulated within.
        /// </summary>
        protected XRPsysBaseStageInfo _baseStageInfo => (XRPsysBaseStageInfo)_StageInfo;

        /// <summary>
        /// Create the XRPsysBaseTaskConfig that will be passed to the task as configuration at runtime.
        /// </summary>
        /// <returns>The XRPsysBaseTaskConfig</returns>
        private XRPsysBaseTaskConfig CreateTaskConfig() {
            // No stage settings are copied in here, so the base task always starts from the config
            // type's own defaults.
            taskConfig = new XRPsysBaseTaskConfig();
            return taskConfig;
        }

        /// <summary>
        /// Create an XRPsysBaseTaskController using the encapsulated viewElements and configured taskConfig.
        /// </summary>
        /// <returns>The created and configured XRPsysBaseTaskController.</returns>
        protected override TaskPattern.ITaskController CreateController() {
            var controller = new XRPsysBaseTaskController();
            // CreateTaskConfig runs while the argument object is being built, so taskConfig is
            // already assigned before Configure is entered.
            controller.Configure(
                    new XRPsysBaseTaskControllerConfig {
                        viewElements = _ViewElements,
                        taskConfig = CreateTaskConfig()
                    }
                );
            
            return controller;
        }

        /// <summary>
        /// Hook called when the associated task has finished. Typically used for cleanup.
        /// </summary>
        protected override void OnTaskFinished() {
        }
    }

    /// <summary>
    /// Data-driven StageInfo class for the "XRPsys Base Task" Stage. Parameters decorated with attributes are
    /// serialized with the battery and editable in the editor.
    /// </summary>
    [PropertyChoiceTitle("XRPsys Base Task", "XRPsysBaseTask")]
    [PropertyChoiceInfo("XRPsys Base Task")]
    // Every [StageXYZ] class you create will automatically have a stageLabel parameter serialized with it
    // which will be displayed on the StageViewer in the editor.
    // We must attribute it here to tell the editor how to display it.
    [StringFieldDisplay("StageLabel", "Stage Label", "XRPsys Base Task")]
    public class XRPsysBaseStageInfo : GeneralBatteryStageInfo {
        /// <summary>
        /// The string that will be displayed on the StageViewer when a stage with this 
        /// StageInfo class is selected.
        /// </summary>
        public override string DisplayStageTypeText => "XRPsys Base Task";

        /// <summary>
        /// Both the list text and the name come from the user-entered StageLabel, so stages of this
        /// type differ in the editor only by their label.
        /// </summary>
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
