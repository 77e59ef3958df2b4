/*
 * Writes one summary entry per task run to the battery log. Finalize takes the accumulator's
 * totals and adds accuracy, the mean and median hit reaction times and the serialized script
 * parameters. It then logs them stamped with the time at which the logger was constructed, under a
 * label chosen from the configured task parameters.
 */
using BGC.Log;
using BGC.Scripting;
using BGC.Utility;
using _Tasks._EFMat.Shared.GTP;
using LightJson;
using Stimuli;
using TaskPattern;

namespace GoNoGo
{
    public class GoNoGoTaskSummaryLogger : GeneralTaskSummaryLogger
    {
        private GeneralTaskSummaryLogger _summaryLog;
        private GoNoGoTaskStageInfo _stageInfo;
        private GlobalRuntimeContext _scriptContext;
        private GoNoGoTaskConfig _taskConfig;

        /// <summary>
        /// Taken from Epoch.Time in the constructor, so the summary carries the start time of the
        /// run rather than the moment Finalize is called.
        /// </summary>
        private double _startTime;

        public GoNoGoTaskSummaryLogger(GoNoGoTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext, GoNoGoTaskConfig taskConfig)
        {
            _stageInfo = stageInfo;
            _scriptContext = scriptContext;
            _startTime = Epoch.Time;
            _taskConfig = taskConfig;
        }

        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            var taskAccumulatorOutput = GtpHelper.CastToConcreteType<GoNoGoTaskAccumulatorOutput>(accumulatorOutput);
            // If the cast yields null, no summary entry is written.
            if (taskAccumulatorOutput == null)
                return;

            JsonObject data = new JsonObject()
            {
                ["TotalTrials"] = taskAccumulatorOutput.TotalCollectibleTrials,
                ["Hits"] = taskAccumulatorOutput.TotalHits,
                ["Misses"] = taskAccumulatorOutput.TotalMisses,
                ["FalseAlarms"] = taskAccumulatorOutput.TotalFalseAlarms,
                ["CorrectRejections"] = taskAccumulatorOutput.TotalCorrectRejections,
                ["TotalCorrectNavs"] = taskAccumulatorOutput.TotalCorrectNavs,
                ["TotalIncorrectNavs"] = taskAccumulatorOutput.TotalIncorrectNavs,
                ["TotalAccuracy"] = taskAccumulatorOutput.TotalAccuracy,
                ["HitAverageReactionTime"] = taskAccumulatorOutput.AverageHitResponseTimeMS,
                ["HitMedianReactionTime"] = taskAccumulatorOutput.MedianHitResponseTimesMS,
                ["Parameters"] = _scriptContext.Serialize()
            };

            // Runs configured with SimpleRTTaskParameters are logged under "BasicRT", and all
            // others under "GoNoGo".
            string taskType = _taskConfig.TaskParameters is SimpleRTTaskParameters ? "BasicRT" : "GoNoGo";
            LogManager.GetBatteryLog().LogJsonObject(taskType, _startTime, data);
        }
    }
}
