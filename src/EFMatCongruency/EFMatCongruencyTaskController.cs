/*
 * Runs a congruency stage. Its tasks builder makes, over one data source, a single task-only block
 * or the target, non-target and mixed blocks the config enables, each a tutorial, a practice (its
 * minimum of correct answers turned into the errors that call for the remedial round), a
 * remedial round and an assessment, the mixed assessment always last. Each task is built on a
 * shallow copy of the config.
 */
using System.Collections.Generic;
using System.Linq;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatCongruency
{
    public class EFMatCongruencyTaskController : EFMatGeneralTaskController
    {
        protected EFMatCongruencyTaskControllerConfig _config;

        public EFMatGeneralTaskController Configure(EFMatCongruencyTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatCongruencyTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatCongruencyTaskControllerConfig
    {
        public EFMatCongruencyTaskControllerViewElements viewElements;
        public EFMatCongruencyTaskConfig taskConfg;
    }

    public class EFMatCongruencyTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public EFMatCongruencyStimulusViewElements stimulusViewElements;
        public EFMatCongruencyResponseViewElements responseViewElements;
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public EFMatTutorialViewElements tutorialViewElements;
    }

    public class EFMatCongruencyTasks : IEFMatTasksBuilder
    {
        public EFMatCongruencyTaskConfig TaskConfig { get; set; }
        public EFMatCongruencyTaskControllerViewElements ViewElements { protected get; set; }
        public EFMatCongruencyDataSource DataSource { get; private set; }

        private List<ITask> _tasks;
        public List<ITask> Tasks => _tasks;
        public int Count => _tasks != null ? _tasks.Count : 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            DataSource = new EFMatCongruencyDataSource();
            BuildBlocks();
        }

        protected virtual void BuildBlocks()
        {
            EFMatCongruencyTaskConfig c = TaskConfig;
            var mixedPractice = Shapes(c.numMixedPracticeLeftTargetRounds, c.numMixedPracticeRightTargetRounds,
                c.numMixedPracticeLeftNonTargetRounds, c.numMixedPracticeRightNonTargetRounds);
            var mixed = Shapes(c.numMixedLeftTargetRounds, c.numMixedRightTargetRounds, c.numMixedLeftNonTargetRounds, c.numMixedRightNonTargetRounds);
            if (TaskOnly(mixedPractice, c.numMixedPracticeMinCorrect, mixed))
            {
                return;
            }
            int practice = c.numPracticeRoundsEachSide, training = c.numTrainingRoundsEachSide;
            Block("target", c.enableTargetTutorial, c.enableTargetPractice, c.enableTargetRemedial, Shapes(practice, practice, 0, 0), c.numPracticeMinCorrect);
            if (c.enableTargetAssessment)
            {
                Assessment("target", Shapes(training, training, 0, 0));
            }
            Block("nontarget", c.enableNonTargetTutorial, c.enableNonTargetPractice, c.enableNonTargetRemedial, Shapes(0, 0, practice, practice), c.numPracticeMinCorrect);
            if (c.enableNonTargetAssessment)
            {
                Assessment("nontarget", Shapes(0, 0, training, training));
            }
            Block("mixed", c.enableMixedTutorial, c.enableMixedPractice, c.enableMixedRemedial, mixedPractice, c.numMixedPracticeMinCorrect);
            Assessment("mixed", mixed);
        }

        /// <summary>
        /// Builds the task-only block the config names, if any, and says whether it did.
        /// </summary>
        protected bool TaskOnly(List<EFMatCongruencyDatasetItem> practice, int minCorrect, List<EFMatCongruencyDatasetItem> assessment)
        {
            switch (TaskConfig.taskOnlyType)
            {
                case EFMatCongruencyTaskConfig.TaskOnlyType.Practice:
                    Block("", false, true, false, practice, minCorrect);
                    return true;
                case EFMatCongruencyTaskConfig.TaskOnlyType.PracticeAndRemedial:
                    Block("", false, true, true, practice, minCorrect);
                    return true;
                case EFMatCongruencyTaskConfig.TaskOnlyType.Assessment:
                    Assessment("assessment", assessment);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The tutorial, practice and remedial round of a block, as enabled; a practice with fewer
        /// than minCorrect right answers calls for the remedial round.
        /// </summary>
        protected void Block(string name, bool tutorial, bool practice, bool remedial, List<EFMatCongruencyDatasetItem> items, int minCorrect)
        {
            string prefix = name == "" ? "" : name + "_";
            if (tutorial)
            {
                Add(new EFMatCongruencyTutorialTaskBuilder(), null);
            }
            if (!practice)
            {
                return;
            }
            EFMatCongruencyTaskConfig config = Add(new EFMatCongruencyPracticeTaskBuilder(), Dataset(prefix + "practice", items));
            if (minCorrect >= 0)
            {
                config.practiceErrorsForRemedial = items.Count - minCorrect + 1;
            }
            if (remedial)
            {
                Add(new EFMatCongruencyRemedialTaskBuilder(), Dataset(prefix + "remedial", items));
            }
        }

        protected void Assessment(string name, List<EFMatCongruencyDatasetItem> items)
        {
            Add(new EFMatCongruencyBaseTaskBuilder(), Dataset(name, items));
        }

        /// <summary>
        /// Shape trials: A (the target) and B on the left and the right, as many of each as given.
        /// </summary>
        protected static List<EFMatCongruencyDatasetItem> Shapes(int leftA, int rightA, int leftB, int rightB)
        {
            return Enumerable.Repeat(EFMatCongruencyDatasetItem.Shape(true, 0), leftA)
                .Concat(Enumerable.Repeat(EFMatCongruencyDatasetItem.Shape(true, 1), rightA))
                .Concat(Enumerable.Repeat(EFMatCongruencyDatasetItem.Shape(false, 0), leftB))
                .Concat(Enumerable.Repeat(EFMatCongruencyDatasetItem.Shape(false, 1), rightB))
                .ToList();
        }

        /// <summary>
        /// A dataset of copies of the items, in random order, each moved by its jitter, added to
        /// the data source.
        /// </summary>
        private EFMatCongruencyDataset Dataset(string key, List<EFMatCongruencyDatasetItem> items)
        {
            EFMatCongruencyTaskConfig c = TaskConfig;
            var dataset = new EFMatCongruencyDataset(key, items.Select(item => EFMatCloneUtil.ShallowClone(item)));
            foreach (EFMatCongruencyDatasetItem item in dataset.Items.Where(_ => c.usingJitter))
            {
                item.jitterX = Jitter(c.jitterAmount, c.jitterHorizontalBound);
                item.jitterY = Jitter(c.jitterAmount, c.jitterVerticalBound);
            }
            DataSource.Configure(new EFMatCongruencyDataSourceConfig { datasets = new List<EFMatCongruencyDataset> { dataset } });
            return dataset;
        }

        private static float Jitter(double amount, double bound)
        {
            return Mathf.Clamp(Random.Range(-(float)amount, (float)amount), -(float)bound, (float)bound);
        }

        /// <summary>
        /// Builds a task on a copy of the config, over the dataset (none for a tutorial), and
        /// returns the copy.
        /// </summary>
        private EFMatCongruencyTaskConfig Add(EFMatCongruencyBaseTaskBuilder builder, EFMatCongruencyDataset dataset)
        {
            EFMatCongruencyTaskConfig config = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.DataSource = DataSource;
            builder.TaskConfig = config;
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            builder.datasetKey = dataset?.block;
            _tasks.Add(builder.BuildTask());
            return config;
        }
    }
}
