using BGC.Scripting;
using LightJson;
using Stimuli;
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// What the go/no-go tasks are built from: the stage and what its loggers take beside it, the
    /// task's kind, its timing, its practice settings and its data file.
    /// </summary>
    public class GoNoGoTaskConfig : ITaskConfig
    {
        public GoNoGoTaskStageInfo StageInfo { get; set; }
        public AssessmentInfo AssessmentInfo { get; set; }
        public GlobalRuntimeContext ScriptContext { get; set; }
        public ITaskParameters TaskParameters { get; set; }
        public GoNoGoTaskTimingConfig TimingConfig { get; set; }
        public bool EnablePractice { get; set; }
        public bool EnableRemedial { get; set; }
        public int PracticeErrorsForRemedial { get; set; }
        public JsonObject DatasetJson { get; set; }
    }

    public class GoNoGoTaskTimingConfig : GeneralTaskTimingConfig
    {
        /// <summary>
        /// Seconds the feedback of a trial shows before the next trial.
        /// </summary>
        public float feedbackDuration;
    }
}
