/*
 * Assembles and starts the PolyRules task. Begin reads the data file: the config's JSON override
 * when that is an object, or else the asset set's text for DatasetId. It parses the file into
 * trial data, then wires the task, views, responder, item configurator, loggers and accumulator
 * through GeneralTaskBuilder. Configure must run first, since Begin reads the stored config
 * without a check. When the built task finishes, the caller's callback receives this controller.
 */
using System;
using JALVOTIA;
using LightJson;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace PolyRules {
    /// <summary>
    /// Builds the PolyRules task from its config, over the data file (the config's override, or
    /// else its dataset in the asset set), and runs it.
    /// </summary>
    public class PolyRulesTaskController : ITaskController {
        private PolyRulesTaskControllerConfig _config;

        public PolyRulesTaskController Configure(PolyRulesTaskControllerConfig config) {
            _config = config;
            return this;
        }

        public void Begin(Action<ITaskController> done) {
            PolyRulesTaskConfig config = _config.taskConfig;
            PolyRulesTaskControllerViewElements elements = _config.viewElements;
            PolyRulesTaskBuilderConfig builderConfig = config.BuilderConfig;
            // Any override that is not a JSON object, JsonValue.Null included, falls back to the
            // asset set's dataset.
            JsonValue json = config.DatasetSourceJsonOverride.IsJsonObject
                ? config.DatasetSourceJsonOverride
                : JsonValue.Parse(config.DatasetSourceAssetSet.GetJsonText(config.DatasetId, null));
            PolyRulesTrialDataConfigSet data = PolyRulesTrialDataConfigSet.FromJson(json.AsJsonObject);
            var itemConfigurator = new PolyRulesTaskItemConfigurator();
            var accumulator = new PolyRulesTaskAccumulator();
            // The accumulator is handed the response window, trialTimeoutTime. This comes from the
            // same timing config that the responder and the item configurator receive.
            accumulator.SetTimedOutReactionTime(config.TimingConfig.trialTimeoutTime);
            // The same itemConfigurator instance goes to both the builder and the trial logger, so
            // the logger works with the configurator the task updates each trial. The intro texts
            // default to empty strings when the data file has none. done is invoked null-safely,
            // so Begin may be called with a null callback.
            new GeneralTaskBuilder()
                .SetTask(new PolyRulesTask())
                .SetAlgorithm(new InfiniteSequenceAlgorithm())
                .SetTaskConfig(config)
                .SetTaskView(new PolyRulesTaskIntroView())
                .SetTaskViewConfig(new PolyRulesTaskIntroViewConfig { text1 = data.introText1 ?? "", text2 = data.introText2 ?? "" })
                .SetTaskViewElements(elements.introViewElements)
                .SetTrial(new GeneralTaskTrial())
                .SetStimulusView(new PolyRulesTaskStimulusView())
                .SetStimulusViewElements(elements)
                .SetResponseView(new PolyRulesTaskResponseView())
                .SetResponseViewElements(elements)
                .SetResponder(new PolyRulesTaskResponder())
                .SetResponderConfig(new PolyRulesTaskResponderConfig { timingConfig = config.TimingConfig })
                .SetItemConfigurator(itemConfigurator)
                .SetItemConfiguratorConfig(new PolyRulesTaskItemConfiguratorConfig { TimingConfig = config.TimingConfig, Dataset = new PolyRulesTaskDataset(data, config) })
                .SetTrialLogger(new PolyRulesTaskTrialLogger(builderConfig.StageInfo, builderConfig.AssessmentInfo, builderConfig.ScriptContext) { ItemConfigurator = itemConfigurator })
                .SetSummaryLogger(new PolyRulesTaskSummaryLogger(builderConfig.StageInfo, builderConfig.AssessmentInfo, builderConfig.ScriptContext))
                .SetAccumulator(accumulator)
                .Build()
                .Begin(_ => done?.Invoke(this));
        }
    }

    public class PolyRulesTaskControllerConfig {
        public PolyRulesTaskControllerViewElements viewElements;
        public PolyRulesTaskConfig taskConfig;
    }

    public class PolyRulesTaskControllerViewElements : MonoBehaviour, ITaskViewElements {
        public DatasetSourceAssetSet dataSourceAsset;
        public PolyRulesTaskIntroViewElements introViewElements;
        public TMP_Text ruleSetText;
        public Shape stimulus;
        public PolyRulesTaskResponseItemView answer1;
        public PolyRulesTaskResponseItemView answer2;
        public PolyRulesTaskFeedbackAnimator feedbackAnimator;
    }
}
