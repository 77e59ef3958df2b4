/*
 * Supplies every SelneZo part to the shared task builder: the task, views, responder, loggers and
 * accumulator, plus element references taken from the controller's view elements. BaseBuilder
 * starts from the base setup and adds an infinite-sequence algorithm. Subclasses choose the
 * dataset, the item configurator and the tros. The typed properties reread the base builder's
 * fields on each access, so the provider must set TaskConfig, ViewElements and DataSource before
 * building.
 */
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace SelneZo {
    public class SelneZoBaseTaskBuilder : CoreTaskBuilder {
        /// <summary>
        /// Each property uses as, so a value of another type reads as null here rather than
        /// throwing.
        /// </summary>
        protected SelneZoTaskConfig _taskConfig => TaskConfig as SelneZoTaskConfig;
        protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
        protected SelneZoDataSource _dataSource => DataSource as SelneZoDataSource;
        protected override CoreGeneralTaskBuilder BaseBuilder() {
            var builder = base.BaseBuilder();
            builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return builder;
        }

        protected override GeneralTask UseTask() {
            return new SelneZoTask();
        }

        protected override GeneralTaskView UseTaskView() {
            return new SelneZoTaskView();
        }


        /// <summary>
        /// Progress display stays off unless a subclass passes true.
        /// </summary>
        protected virtual SelneZoTaskViewConfig UseTaskViewConfig(bool includeProgess=false) {
            return new SelneZoTaskViewConfig() {
                includeProgess=includeProgess,
            };
        }

        protected override ITaskViewElements UseTaskViewElements() {
            return _viewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial() {
            return new SelneZoTaskTrial();
        }


        protected override GeneralTaskView UseStimulusView() {
            return new SelneZoStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements() {
            return _viewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponder UseResponder() {
            return new SelneZoResponder();
        }

        protected override GeneralTaskResponseView UseResponseView() {
            return new SelneZoResponseView();
        }

        /// <summary>
        /// A timing config of another type becomes a null timingConfig rather than an error; the
        /// keyboard config below behaves the same way.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null) {
            return (new SelneZoResponderConfig() {
                timingConfig = timingConfig as SelneZoTimingConfig,
            });
        }


        protected override ITaskResponseViewKeyboardInputConfig UseResponseViewKeyboardInputConfig(ITaskResponseViewKeyboardInputConfig keyboardConfig = null) {
            return (new NewGeneralTaskResponseKeyboardInputConfig() {
                keyboardInputObject = keyboardConfig as NewGeneralTaskResponseKeyboardInput,
            });
        }

        protected override ITaskViewElements UseResponseViewElements() {
            return _viewElements.TaskElements.ResponseViewElements;
        }

        protected override ICoreTaskLoggingMeta UseLoggingMeta() {
            return _taskConfig.LoggingMeta;
        }

        protected override ICoreTaskLogger UseTaskLogger() {
            return new SelneZoTaskLogger();
        }


        protected override GeneralTaskTrialLogger UseTrialLogger() {
            return new SelneZoTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() {
            return new SelneZoSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator() {
            return new SelneZoAccumulator();
        }


        /// <summary>
        /// Null by default; the assessment builder and its subclasses override this to look up a
        /// dataset by key.
        /// </summary>
        protected virtual SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return null;
        }

        /// <summary>
        /// Null here; the assessment builder supplies a configurator through SetItemConfigurator
        /// instead.
        /// </summary>
        protected override ITaskItemConfigurator UseItemConfigurator() {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig() {
            return null;
        }

        /// <summary>
        /// The key is ignored: every key yields a plain SelneZoItemConfigurator.
        /// </summary>
        protected virtual SelneZoItemConfigurator ItemConfiguratorWithKey(string stimTypeKey) {
            return new SelneZoItemConfigurator();
        }

        /// <summary>
        /// Reads stimulusSet from the task config, so that field must be set before this call, as
        /// the assessment builder does.
        /// </summary>
        protected virtual SelneZoItemConfiguratorConfig ItemConfiguratorConfig(SelneZoDataset dataset) {
            return new SelneZoItemConfiguratorConfig() {
                dataset = dataset,
                stimulusSet = _taskConfig.stimulusSet,
            };
        }

   }
}
