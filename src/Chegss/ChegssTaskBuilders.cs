/*
 * The builders of the task's stages. The assessment builder is the parent of the others: it
 * gives the task its views, trial, sequence controller, loggers and accumulator, an infinite
 * sequence algorithm (the item configurator says when the trials have run out), the dataset it
 * chooses by key and the item configurator over it, starts the stage's difficulty algorithm when
 * it is on, and shows the "task" screen first. The practice builder runs the practice items on the
 * practice sequence controller, without the difficulty algorithm, after the "practice" screen;
 * the remedial builder the same after the "remedial" screen. The task-only builder shows no
 * screen; the new tutorial's trials run on the tutorial sequence controller, which the parallel
 * tutorial task drives. The build compiles this file into the match-to-sample task too, renamed.
 */
using CoreSequence;
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace Chegss
{
    public class ChegssAssessmentTaskBuilder : CoreTaskBuilder
    {
        protected ChegssTaskConfig _taskConfig => TaskConfig as ChegssTaskConfig;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            _taskConfig.dataset = UseDataset((ChegssDataSource)DataSource);
            if (_taskConfig.useDifficultyAlgorithm)
            {
                _taskConfig.difficultyAlgorithm.Initialize();
            }
            CoreGeneralTaskBuilder cgb = base.BaseBuilder();
            cgb.SetAlgorithm(UseInfiniteSequenceAlgorithm());
            cgb.SetTaskViewConfig(new ChegssTaskViewConfig());
            cgb.SetItemConfiguratorConfig(new ChegssItemConfiguratorConfig
            {
                dataset = _taskConfig.dataset,
                datasetSourceAsset = _taskConfig.DatasetSourceAsset,
                timingConfig = _taskConfig.TimingConfig as ChegssTimingConfig
            });
            return cgb;
        }

        protected virtual ChegssDataset UseDataset(ChegssDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override GeneralTask UseTask()
        {
            return new ChegssTask();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new ChegssTaskView();
        }

        protected override ITaskViewElements UseTaskViewElements()
        {
            return ViewElements.TaskElements;
        }

        protected override GeneralTaskTrial UseTrial()
        {
            return new ChegssTaskTrial();
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new ChegssTrialSequenceController();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new ChegssStimulusView();
        }

        protected override ITaskViewElements UseStimulusViewElements()
        {
            return ViewElements.TaskElements.StimulusViewElements;
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new ChegssResponseView();
        }

        protected override ITaskViewElements UseResponseViewElements()
        {
            return ViewElements.TaskElements.ResponseViewElements;
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new ChegssTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new ChegssSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new ChegssAccumulator();
        }

        protected override ITaskItemConfigurator UseItemConfigurator()
        {
            return new ChegssItemConfigurator();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig { tutorialKeys = new[] { "task" } };
        }
    }

    public class ChegssPracticeTaskBuilder : ChegssAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            _taskConfig.useDifficultyAlgorithm = false;
            return base.BaseBuilder();
        }

        protected override ChegssDataset UseDataset(ChegssDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override GeneralTask UseTask()
        {
            return new ChegssPracticeTask();
        }

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new ChegssPracticeTrialSequenceController();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig { tutorialKeys = new[] { "practice" } };
        }
    }

    public class ChegssRemedialTaskBuilder : ChegssPracticeTaskBuilder
    {
        protected override ChegssDataset UseDataset(ChegssDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override GeneralTask UseTask()
        {
            return new ChegssRemedialTask();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig { tutorialKeys = new[] { "remedial" } };
        }
    }

    public class ChegssTaskOnlyTaskBuilder : ChegssAssessmentTaskBuilder
    {
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }
    }

    public class ChegssNewTutorialTaskBuilder : ChegssTaskOnlyTaskBuilder
    {
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new ChegssTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.ChegssTaskStageInfo>());
        }
    }
}
