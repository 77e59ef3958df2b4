/*
 * The comparison task: before each trial the item configurator moves to the algorithm's index
 * (the task ends when it has no item left) and the trial's views get their configs. Subclasses
 * score the trials and log them through the EFMat loggers, typed here as CoreTask types them.
 */
using EFMat;
using EFMatMagnitude;
using TaskPattern;

namespace EFMatComparison
{
    public class EFMatComparisonTask : GeneralTask
    {
        public new EFMatTrialLogger TrialLogger => base.TrialLogger as EFMatTrialLogger;
        public new EFMatSummaryLogger TaskSummaryLogger => base.TaskSummaryLogger as EFMatSummaryLogger;

        protected EFMatComparisonTaskConfig _taskConfig => Config as EFMatComparisonTaskConfig;
        protected EFMatMagnitudeItemConfigurator _itemConfigurator => ItemConfigurator as EFMatMagnitudeItemConfigurator;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.Update(new GeneralTaskItemConfiguratorParams
            {
                trialIndex = (algorithmValue as SimpleSequenceAlgorithmValue).SequenceIndex,
                trialOutput = TrialOutput,
                trialResult = TrialResult
            });
            if (!_itemConfigurator.HasItemConfig)
            {
                return null;
            }
            currentTrial.StimulusView().SetConfig(NextStimulusViewConfig());
            currentTrial.ResponseView().SetConfig(NextResponseViewConfig());
            return currentTrial;
        }

        protected virtual EFMatComparisonStimulusViewConfig NextStimulusViewConfig()
        {
            return new EFMatComparisonStimulusViewConfig { timingConfig = _taskConfig.TimingConfig as EFMatComparisonTimingConfig };
        }

        protected virtual EFMatComparisonResponseViewConfig NextResponseViewConfig()
        {
            return new EFMatComparisonResponseViewConfig { useSubmit = _taskConfig.useSubmit };
        }

        /// <summary>
        /// The share of the task's trials done, the current one included.
        /// </summary>
        protected float Progress()
        {
            return (_itemConfigurator.trialIndex + 1f) / _itemConfigurator.Count;
        }
    }
}
