using System.Linq;
using GoNoGo;
using LightJson;
using TaskPattern;

namespace Stimuli
{
    /// <summary>
    /// Builds the go/no-go controller from the stage's settings and its data file (the stage's
    /// trial data, when its URL is set, else the dataset of the scene's asset set), and publishes
    /// the practice's median hit response time when the task is done.
    /// </summary>
    public class GoNoGoTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Set by CreateTaskConfig, which CreateController calls.
        /// </summary>
        protected GoNoGoTaskConfig taskConfig;

        protected GoNoGoTaskStageInfo goNoGoStageInfo => (GoNoGoTaskStageInfo)stageInfo;

        protected GoNoGoTaskConfig CreateTaskConfig()
        {
            GoNoGoTaskStageInfo info = goNoGoStageInfo;
            JsonValue data = string.IsNullOrWhiteSpace(info.TrialDataOverride.URL)
                ? JsonValue.Parse(((GoNoGoTaskControllerViewElements)viewElements).datasetSourceAssetSet.GetJsonText(info.DatasetId, null))
                : info.TrialDataOverride.ProcessedData;
            taskConfig = new GoNoGoTaskConfig
            {
                StageInfo = info,
                AssessmentInfo = assessmentInfo,
                ScriptContext = scriptContext,
                TaskParameters = info.TaskParameters,
                TimingConfig = new GoNoGoTaskTimingConfig { feedbackDuration = (float)info.FeedbackDuration },
                EnablePractice = info.EnablePractice,
                EnableRemedial = info.EnableRemedial,
                PracticeErrorsForRemedial = info.PracticeErrorsForRemedial,
                DatasetJson = data.AsJsonObject
            };
            return taskConfig;
        }

        protected override ITaskController CreateController()
        {
            return new GoNoGoTaskController().Configure(new GoNoGoTaskControllerConfig
            {
                viewElements = viewElements,
                taskConfig = CreateTaskConfig()
            });
        }

        protected override void OnTaskFinished()
        {
            var practice = ((GoNoGoTaskController)controller).Tasks.FirstOrDefault(t => t is GoNoGoPracticeTask && !(t is GoNoGoRemedialTask)) as GeneralTask;
            if (practice?.TaskAccumulator.Output() is GoNoGoTaskAccumulatorOutput output)
            {
                goNoGoStageInfo.PracticeMedianResponseTimeOutput = output.MedianHitResponseTimesMS;
            }
            stageInfo.PopulateScriptContextOutputs(scriptContext);
        }
    }
}
