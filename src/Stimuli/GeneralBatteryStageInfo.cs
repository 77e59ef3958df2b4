using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using BGC.Scripting;

namespace Stimuli
{
    /// <summary>
    /// The settings of one battery stage. A stage class names itself with PropertyChoiceTitle,
    /// whose serialization string picks it in a battery file, and declares its fields with
    /// display attributes on the class.
    /// </summary>
    public abstract class GeneralBatteryStageInfo : BatteryStageInfo
    {
        /// <summary>
        /// The stage's type, as a battery lists it.
        /// </summary>
        public abstract string DisplayStageTypeText { get; }

        public abstract string DisplayText { get; }

        public abstract string DisplayName { get; }

        [DisplayInputField("StageLabel")]
        public string StageLabel { get; set; }

        /// <summary>
        /// Identifies the task across sessions; empty for stages that keep no progress.
        /// </summary>
        public virtual Guid TaskId => Guid.Empty;

        public virtual bool IsVSyncRequired() => false;

        /// <summary>
        /// The frame rate the stage runs at; -1 keeps the platform's own.
        /// </summary>
        public virtual int GetTargetFrameRate() => -1;

        /// <summary>
        /// Adds the downloadable modules the stage needs.
        /// </summary>
        public virtual void PopulateModuleTypes(ICollection<ModuleType> moduleTypes)
        {
        }

        /// <summary>
        /// Publishes the stage's outputs (and those of its nested groups) to the script context,
        /// each under the variable name its key field holds.
        /// </summary>
        public void PopulateScriptContextOutputs(GlobalRuntimeContext scriptContext) => this.PublishOutputs(scriptContext);

        /// <summary>
        /// Gives the fields that name a script variable the variable's value, then initializes
        /// the scripted groups, highest priority first.
        /// </summary>
        public void InitializeParameters(GlobalRuntimeContext scriptContext)
        {
            this.ReadInputs(scriptContext);
            foreach (var scripted in this.GetAll<IBescriptedPropertyGroup>().OrderByDescending(x => x.InitPriority))
            {
                scripted.Initialize(scriptContext);
            }
        }
    }
}
