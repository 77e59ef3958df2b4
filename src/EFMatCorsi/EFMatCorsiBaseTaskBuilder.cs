/*
 * Base builder for every block-tapping task. It supplies the Corsi task, trial, views, sequence
 * controller, loggers and accumulator, and sets the algorithm from UseInfiniteSequenceAlgorithm on
 * the general builder. No view elements are supplied, and the general item configurator hooks
 * return null. Subclasses supply datasets and configurators through UseDataset,
 * ItemConfiguratorWithKey and ItemConfiguratorConfig.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using TaskPattern;
using CoreSequence;
using EFMat;

namespace EFMatCorsi
{
    public class EFMatCorsiBaseTaskBuilder : EFMatTaskBuilder
    {
        /// <summary>
        /// Typed views of the builder's config, view elements and data source. They are null when
        /// the base holds another type.
        /// </summary>
        protected EFMatCorsiTaskConfig _taskConfig => TaskConfig as EFMatCorsiTaskConfig;
        protected EFMatCorsiTaskControllerViewElements _viewElements => ViewElements as EFMatCorsiTaskControllerViewElements;
        protected EFMatCorsiDataSource _dataSource => DataSource as EFMatCorsiDataSource;

        /// <summary>
        /// Keeps the base builder's setup and replaces only its algorithm.
        /// </summary>
        protected override GeneralTaskBuilder BaseBuilder()
        {
            GeneralTaskBuilder gtb = base.BaseBuilder();
            gtb.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            return gtb; 
        }

        protected override GeneralTask UseTask()
        {
            return new EFMatCorsiTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new EFMatCorsiTaskView();
        }

        /// <summary>
        /// Returns null for the task view elements. The stimulus and response view element hooks
        /// below do the same.
        /// </summary>
        protected override ITaskViewElements UseTaskViewElements()
        {
            return null;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new EFMatCorsiTaskTrial();
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new EFMatCorsiTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new EFMatCorsiStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return null;
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new EFMatCorsiResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return null;
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new EFMatCorsiTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new EFMatCorsiSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new EFMatCorsiAccumulator();
        }

        /// <summary>
        /// The base returns no dataset. Subclasses pick one from the data source, as the
        /// remedial-only builder does by key.
        /// </summary>
        protected virtual EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            return null;
        }

        /// <summary>
        /// Null here. Corsi configurators are made by ItemConfiguratorWithKey and
        /// ItemConfiguratorConfig.
        /// </summary>
        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return null;
        }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            return null;
        }

        /// <summary>
        /// Ignores stimTypeKey and always makes a plain configurator.
        /// </summary>
        protected virtual EFMatCorsiItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
        {
            return new EFMatCorsiItemConfigurator();
        }
        /// <summary>
        /// Wraps the chosen dataset, which may be null when it comes from the base UseDataset, in a
        /// configurator config.
        /// </summary>
        protected virtual EFMatCorsiItemConfiguratorConfig ItemConfiguratorConfig(EFMatCorsiDataset dataset)
        {
            return new EFMatCorsiItemConfiguratorConfig { dataset = dataset };
        }
    }
}
