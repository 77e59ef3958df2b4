/*
 * Runs a rule-switch stage. The tasks builder loads src/Resources/EFMatRuleSwitch/LetterNumber.json:
 * the two cards and the trials of each set ("L A2": the rule, the letter and the number), under
 * letter_practice, number_practice, letternumber_practice and assessment, each set in random
 * order. Its tasks: the keyframed tutorial and the mock trial, the letter, the number and the
 * mixed practice, each followed by its remedial round over its own set, then the assessment; with
 * taskOnly, the assessment alone. Each is built on a shallow copy of the config.
 */
using System.Linq;
using EFMat;
using EFMatCongruency;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Hands the rule-switch tasks builder its settings. Configure must run before
    /// CreateTasksBuilder, which reads _config.
    /// </summary>
    public class EFMatRuleSwitchTaskController : EFMatGeneralTaskController
    {
        private EFMatRuleSwitchTaskControllerConfig _config;

        /// <summary>
        /// Returns this, so the call chains onto the constructor.
        /// </summary>
        public EFMatGeneralTaskController Configure(EFMatRuleSwitchTaskControllerConfig config)
        {
            _config = config;
            return this;
        }

        /// <summary>
        /// Each call makes a new builder over the same task config object, and BuildBlocks then
        /// writes the cards into that object.
        /// </summary>
        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatRuleSwitchTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatRuleSwitchTaskControllerConfig
    {
        public EFMatRuleSwitchTaskControllerViewElements viewElements;
        public EFMatRuleSwitchTaskConfig taskConfg;
    }

    /// <summary>
    /// The scene's parts of a rule-switch stage: the task's frame, the stimulus and the cards, the
    /// left and right buttons, the practice marks, the tutorial and the mock trial.
    /// </summary>
    public class EFMatRuleSwitchTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatTaskViewElements taskViewElements;
        public EFMatRuleSwitchStimulusViewElements stimulusViewElements;
        public EFMatRuleSwitchResponseViewElements responseViewElements;
        /// <summary>
        /// Used only by the practice and remedial builders, whose stimulus view shows the marks.
        /// </summary>
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        public EFMatTutorialViewElements tutorialViewElements;
        public MockTrialActivityViewElements mockTrialActivityViewElements;
        public EFMatRuleSwitchMockTrialViewElements mockTrialViewElements;
    }

    public class EFMatRuleSwitchTasks : EFMatTasks<EFMatRuleSwitchTaskConfig>
    {
        /// <summary>
        /// The cards and the data source are set up before any block is added, so every task built
        /// from this config sees them. The assessment is added on every path, even with taskOnly.
        /// </summary>
        protected override void BuildBlocks()
        {
            EFMatRuleSwitchTaskConfig c = TaskConfig;
            EFMatRuleSwitchTaskControllerViewElements v = ViewElements as EFMatRuleSwitchTaskControllerViewElements;
            // The JSON resource is loaded and parsed on each build. Every top-level key other than
            // "cards" becomes a dataset under that key.
            JsonObject sets = JsonValue.Parse(Resources.Load<TextAsset>("EFMatRuleSwitch/LetterNumber").text).AsJsonObject;
            // The cards go onto the task config first, because each trial string is parsed against
            // them below and EFMatRuleSwitchTask.EvaluateTrial indexes them with the response to
            // find the card tapped.
            c.cards = sets["cards"].AsJsonArray.Select(card => card.AsString).ToArray();
            EFMatCongruencyDataSource dataSource = new EFMatCongruencyDataSource();
            dataSource.Configure(new EFMatCongruencyDataSourceConfig
            {
                datasets = sets.Where(set => set.Key != "cards")
                    .Select(set => new EFMatCongruencyDataset(set.Key, set.Value.AsJsonArray.Select(trial => EFMatCongruencyDatasetItem.LetterNumber(trial.AsString, c.cards))))
                    .ToList()
            });
            DataSource = dataSource;
            if (!c.taskOnly)
            {
                if (c.enableTutorial)
                {
                    AddIntro(new EFMatRuleSwitchTutorialTask(), new EFMatRuleSwitchTutorialActivity(), new EFMatTroActivityConfig { activityViewElements = v.tutorialViewElements });
                    AddIntro(new EFMatRuleSwitchTutorialTask(), new EFMatRuleSwitchMockTrialActivityProvider(), new MockTrialActivityConfig
                    {
                        activityViewElements = v.mockTrialActivityViewElements,
                        mockTrialProvider = new EFMatRuleSwitchMockTrialProvider(),
                        mockTrialViewElements = v.mockTrialViewElements
                    });
                }
                // The three rounds are added in this order, each followed by its remedial when
                // that is enabled. The block order is letters, its remedial, numbers, its
                // remedial, mixed, its remedial.
                if (c.enablePractice)
                {
                    // The set name goes only to the remedial builder; the practice builder is
                    // added with its own choice of dataset.
                    Practice(new EFMatRuleSwitchPracticeLettersTaskBuilder(), "letter_practice");
                    Practice(new EFMatRuleSwitchPracticeNumbersTaskBuilder(), "number_practice");
                    Practice(new EFMatRuleSwitchPracticeLetterNumbersTaskBuilder(), "letternumber_practice");
                }
            }
            Add(new EFMatRuleSwitchBaseTaskBuilder());
        }

        /// <summary>
        /// Adds one practice round and, if enableRemedial is set, a remedial over the named set
        /// right after it.
        /// </summary>
        private void Practice(EFMatRuleSwitchPracticeTaskBuilder practice, string set)
        {
            Add(practice);
            if (TaskConfig.enableRemedial)
            {
                // The remedial reads the same dataset as its practice. For "number_practice", it
                // calls DatasetWithKey("number_practice").
                Add(new EFMatRuleSwitchRemedialTaskBuilder { datasetKey = set });
            }
        }
    }

    /// <summary>
    /// Builds the assessment over the dataset its key names; the practice builders take their own
    /// sets, and mark each answer.
    /// </summary>
    public class EFMatRuleSwitchBaseTaskBuilder : EFMatTaskBuilder
    {
        /// <summary>
        /// This field is public so the remedial builder can be pointed at a practice set; the
        /// assessment builder keeps "assessment".
        /// </summary>
        public string datasetKey = "assessment";

        protected EFMatRuleSwitchTaskControllerViewElements _viewElements => ViewElements as EFMatRuleSwitchTaskControllerViewElements;

        protected override GeneralTask UseTask() { return new EFMatRuleSwitchTask(); }

        protected override GeneralTaskView UseTaskView() { return new EFMatCongruencyTaskView(); }

        protected override ITaskViewElements UseTaskViewElements() { return _viewElements.taskViewElements; }

        protected override GeneralTaskView UseStimulusView() { return new EFMatRuleSwitchStimulusView(); }

        protected override ITaskViewElements UseStimulusViewElements() { return _viewElements.stimulusViewElements; }

        protected override GeneralTaskResponseView UseResponseView() { return new EFMatCongruencyResponseView(); }

        protected override ITaskViewElements UseResponseViewElements() { return _viewElements.responseViewElements; }

        protected override GeneralTaskResponder UseResponder() { return new EFMatCongruencyResponder(); }

        /// <summary>
        /// The trial logger, the accumulator and the item configurator must stay these types,
        /// because EFMatRuleSwitchTask casts to them to pass the trial's item data before logging
        /// and accumulating.
        /// </summary>
        protected override GeneralTaskTrialLogger UseTrialLogger() { return new EFMatRuleSwitchLetterNumberTrialLogger(); }

        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new EFMatRuleSwitchLetterNumberSummaryLogger(); }

        protected override GeneralTaskAccumulator UseAccumulator() { return new EFMatRuleSwitchLetterNumberAccumulator(); }

        protected override ITaskItemConfigurator UseItemConfigurator() { return new EFMatRuleSwitchLetterNumberItemConfigurator(); }

        protected override ITaskItemConfiguratorConfig UseTaskItemConfiguratorConfig()
        {
            // The dataset comes through UseDataset rather than from datasetKey directly, so a
            // subclass can pick another one.
            return new EFMatCongruencyItemConfiguratorConfig { dataset = UseDataset(DataSource as EFMatCongruencyDataSource) };
        }

        protected virtual EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey(datasetKey);
        }
    }

    /// <summary>
    /// Changes only the task and the stimulus view, which gets the practice marks. The response
    /// view, the loggers and the dataset key stay those of the base builder.
    /// </summary>
    public class EFMatRuleSwitchPracticeTaskBuilder : EFMatRuleSwitchBaseTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatRuleSwitchPracticeTask(); }

        protected override GeneralTaskView UseStimulusView()
        {
            return new EFMatRuleSwitchPracticeStimulusView { practiceFeedbackElements = _viewElements.practiceFeedbackElements };
        }
    }

    /// <summary>
    /// Keeps the practice stimulus view with its marks and swaps in the remedial task. Its dataset
    /// is set through datasetKey when it is added.
    /// </summary>
    public class EFMatRuleSwitchRemedialTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() { return new EFMatRuleSwitchRemedialTask(); }
    }
}
