/*
 * Feeds each trial's content to the view. Configure stores the config that holds the dataset, so
 * it must run before UpdateConfiguration reads Config.Dataset. Each UpdateConfiguration call pulls
 * the next trial and copies its rule set, stimulus, two answers and correct index into one reused
 * PolyRulesTaskViewItemConfig. CurrentTrial stays readable afterwards so the trial logger can
 * record which trial was shown.
 */
using _Tasks._EFMat.Shared.GTP;
using BGC.Scripting;
using TaskPattern;

namespace PolyRules {
    public class PolyRulesTaskItemConfigurator : ITaskItemConfigurator {
        public PolyRulesTaskViewItemConfig ViewItemConfig { get; private set; }
        public PolyRulesTaskDatasetItem CurrentTrial { get; private set; }
        
        private PolyRulesTaskItemConfiguratorConfig Config { get; set; }

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config) {
            Config = config.CastToConcreteType<PolyRulesTaskItemConfiguratorConfig>();
            return this;
        }

        public void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams) {
            // Set the current trial
            CurrentTrial = Config.Dataset.NextTrial();
            // When NextTrial returns null the method returns early, leaving ViewItemConfig with
            // the previous trial's values.
            if (CurrentTrial == null) { return; }
            
            // The view config is created once and then overwritten in place, so any holder of the
            // reference sees each new trial.
            if (ViewItemConfig == null) { ViewItemConfig = new PolyRulesTaskViewItemConfig(); }
            
            ViewItemConfig.RuleSet = CurrentTrial.ruleSet;
            ViewItemConfig.Stimulus = CurrentTrial.stimulus;
            ViewItemConfig.Answer1 = CurrentTrial.answer1;
            ViewItemConfig.Answer2 = CurrentTrial.answer2;
            ViewItemConfig.CorrectIndex = CurrentTrial.correctIndex;
        }
    }

    public class PolyRulesTaskItemConfiguratorConfig : ITaskItemConfiguratorConfig {
        public PolyRulesTaskTimingConfig TimingConfig { get; set; }
        public PolyRulesTaskDataset Dataset { get; set; }
    }
    
    public class PolyRulesTaskItemConfiguratorParams : ITaskItemConfiguratorParams {
        public ITaskTrialResult TrialResult { get; private set; }

        public PolyRulesTaskItemConfiguratorParams(ITaskTrialResult trialResult) {
            TrialResult = trialResult;
        }
    }
    
    public class PolyRulesTaskViewItemConfig {
        public PolyRulesRuleSet RuleSet { get; set; }
        
        public ShapeBuildInstructions Stimulus { get; set; }
        public ShapeBuildInstructions Answer1 { get; set; }
        public ShapeBuildInstructions Answer2 { get; set; }
        public int CorrectIndex { get; set; }
    }
}
