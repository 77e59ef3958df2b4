/*
 * Builders for each stage of the AX-CPT sequence. The assessment builder sets the data source,
 * dataset and stimulus set on the task config and wires the item configurator to that dataset.
 * Every other builder derives from it and swaps the dataset key, the task object, the views or the
 * tutorial keys. Practice and remedial builders also replace the algorithm config with a simple
 * sequence as long as their dataset. Tutorial stages use the empty "tutorial" dataset.
 */
using UnityEngine;
using TaskPattern;
using MuriHub;
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;

namespace DmccAxCpt
{
    public class DmccAxCptAssessmentTaskBuilder : DmccAxCptBaseTaskBuilder
    {
        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            // Subclasses reach this code through base.BaseBuilder, so the UseDataset call below
            // resolves to their override and picks their own dataset.
            JALVOTIA.Core.CoreGeneralTaskBuilder b = base.BaseBuilder();

            // The data source must be set before UseDataset reads it, and the dataset must be set
            // before it goes into the item configurator config.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first stimulus set in the view elements is used, so that list must hold at
            // least one entry.
            _taskConfig.stimulusSet = ((DmccAxCptTaskControllerViewElements)_viewElements).stimulusSets[0];

            b.SetTaskConfig(_taskConfig);

            b.SetItemConfigurator(ItemConfiguratorWithKey("")); 

            b.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return b;
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // The scored trials are stored in the data source under datasetId.
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            // The scored stage gets a tutorial config with the single key "task".
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "task",
            };
            return trosConfig;
        }
    }

    public class DmccAxCptPractice2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            JALVOTIA.Core.CoreGeneralTaskBuilder b = base.BaseBuilder();

            // Runs after the assessment setup, so the dataset has already been chosen; the
            // sequence length is its trial count, e.g. eight practice items give eight trials.
            int numPracticeTrials = _taskConfig.dataset.Trials.Count;
            b.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numPracticeTrials));

            b.SetTaskViewConfig(UseTaskViewConfig(false));

            return b;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccAxCptPractice2Task();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // Holds the trials chosen by fixedPractice2Trials.
            return dataSource.DatasetWithKey("practice2");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "practice",
            };
            return trosConfig;
        }
    }

    public class DmccAxCptPracticeTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            JALVOTIA.Core.CoreGeneralTaskBuilder b = base.BaseBuilder();

            int numPracticeTrials = _taskConfig.dataset.Trials.Count;
            b.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numPracticeTrials));

            b.SetTaskViewConfig(UseTaskViewConfig(false));

            return b;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccAxCptPracticeTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // Holds the trials chosen by fixedPracticeTrials.
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "practice",
            };
            return trosConfig;
        }
    }

    /// <summary>
    /// Inherits the practice BaseBuilder, so it also runs a sequence sized to its dataset, here
    /// "remedial2", which holds the same trials as "practice2".
    /// </summary>
    public class DmccAxCptRemedial2TaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptRemedial2Task();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial2");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "remedial",
            };
            return trosConfig;
        }
    }

    /// <summary>
    /// Follows the same pattern for the first remedial round, using the "remedial" set, which
    /// repeats the "practice" trials.
    /// </summary>
    public class DmccAxCptRemedialTaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptRemedialTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "remedial",
            };
            return trosConfig;
        }
    }

    /// <summary>
    /// Used alone when taskOnly is set. It runs the scored dataset, and both its tutorial runner
    /// and tutorial config are null.
    /// </summary>
    public class DmccAxCptTaskOnlyTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptTaskOnlyTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }

    public class DmccAxCptTutorial2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        /// <summary>
        /// Adds nothing to the assessment setup; this stage differs only in the task, views,
        /// tutorial keys and dataset chosen below.
        /// </summary>
        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            JALVOTIA.Core.CoreGeneralTaskBuilder b = base.BaseBuilder();
            return b;
        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "ax-cpt-reactive-01",
            };
            return trosConfig;
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // The "tutorial" dataset has zero trials, so this stage has no task trials of its own.
            return dataSource.DatasetWithKey("tutorial");
        }
    }

    /// <summary>
    /// Matches the second tutorial builder except that it lists six tutorial keys instead of one.
    /// </summary>
    public class DmccAxCptTutorialTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder()
        {
            JALVOTIA.Core.CoreGeneralTaskBuilder b = base.BaseBuilder();
            return b;
        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
            trosConfig.tutorialKeys = new string[] {
                "ax-cpt-baseline-proactive-01",
                "ax-cpt-baseline-proactive-02",
                "ax-cpt-baseline-proactive-03",
                "ax-cpt-baseline-proactive-04",
                "ax-cpt-baseline-proactive-05",
                "ax-cpt-baseline-proactive-06",
            };
            return trosConfig;
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
