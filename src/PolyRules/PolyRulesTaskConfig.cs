using BGC.Scripting;
using CoreSessionTimer;
using JALVOTIA;
using LightJson;
using Stimuli;
using TaskPattern;

namespace PolyRules {
    /// <summary>
    /// What the PolyRules task is built from: its timing, what its loggers take, its data file, how
    /// its trials are made and ended, how it is answered and how its answers swap places.
    /// </summary>
    public class PolyRulesTaskConfig : ITaskConfig {
        public PolyRulesTaskTimingConfig TimingConfig { get; set; }
        public PolyRulesTaskBuilderConfig BuilderConfig { get; set; }
        public string DatasetId { get; set; }
        public DatasetSourceAssetSet DatasetSourceAssetSet { get; set; }

        /// <summary>
        /// The data file's content, in place of the asset set's dataset; JsonValue.Null when none.
        /// </summary>
        public JsonValue DatasetSourceJsonOverride { get; set; }
        public ITrialGenerationProperties TrialGenerationProps { get; set; }
        public PolyRulesInputMethod InputMethod { get; set; }
        public ITerminationRules TerminationRules { get; set; }
        public int MinTrialsBetweenSwaps { get; set; }
        public int MaxTrialsBetweenSwaps { get; set; }
        public double SwapDuration { get; set; }
        public double SwapCurveRadius { get; set; }
        public double AccuracyScoringAlpha { get; set; }
        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
        public bool ShowSessionDebugInfo { get; set; }
        public bool UseTutorial { get; set; }
    }

    /// <summary>
    /// Seconds: the response window (trialTimeoutTime), how long the rule set's cue and the
    /// stimulus show, and the feedback after each trial, which the stage does not set.
    /// </summary>
    public class PolyRulesTaskTimingConfig : GeneralTaskTimingConfig {
        public float cueTime;
        public float stimDisplayTime;
        public float feedbackTime = 1f;
    }

    /// <summary>
    /// What the task's loggers take.
    /// </summary>
    public class PolyRulesTaskBuilderConfig {
        public PolyRulesTaskStageInfo StageInfo { get; }
        public AssessmentInfo AssessmentInfo { get; }
        public GlobalRuntimeContext ScriptContext { get; }

        public PolyRulesTaskBuilderConfig(PolyRulesTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext) {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }

    /// <summary>
    /// How an answer is given: by a tap (a click on its button), or as soon as it is pressed.
    /// </summary>
    public enum PolyRulesInputMethod {
        Tap,
        Press
    }
}
