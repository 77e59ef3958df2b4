/*
 * Counts per-trial outcomes for the cued task-switching task into one shared output object.
 * AddResults creates that object on first use and then hands each trial to DoAddResults.
 * DoAddResults always adds one to the trial total and one to exactly one outcome counter, so
 * totalTrials equals correct plus incorrect plus no-response.
 */
using EFMat;
using TaskPattern;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingAccumulator : EFMatAccumulator
    {
        private DmccCuedTaskSwitchingTaskConfig _taskConfig;

        double totalAbsoluteError;
        double totalAverageDifference;
        DmccCuedTaskSwitchingAccumulatorOutput _output => AccumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput;

        /// <summary>
        /// The output is created lazily so that counting starts at zero with the first trial;
        /// DoAddResults writes through _output and needs that object to exist.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (AccumulatorOutput == null)
            {
                AccumulatorOutput = CreateOutputObject();
            }
            DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // store as type
            var trialResult = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;

            // track totals
            _output.totalTrials++;
            // A timeout counts only as no response, even when isCorrect is true. For example,
            // timedOut true with isCorrect true adds one to totalNoResponse and leaves
            // totalCorrect and totalIncorrect unchanged.
            _output.totalCorrect = ( trialResult.timedOut == true ? _output.totalCorrect : (trialResult.isCorrect) ? _output.totalCorrect + 1 : _output.totalCorrect );
            _output.totalIncorrect = (trialResult.timedOut == true ? _output.totalIncorrect : (!trialResult.isCorrect) ? _output.totalIncorrect + 1 : _output.totalIncorrect);
            _output.totalNoResponse = (trialResult.timedOut == true ? _output.totalNoResponse + 1 : _output.totalNoResponse);
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccCuedTaskSwitchingAccumulatorOutput();
        }

        /// <summary>
        /// Returns null until the first AddResults call has created the output.
        /// </summary>
        public override ITaskAccumulatorOutput Output()
        {
            return _output;
        }

        public void SetTaskConfig(DmccCuedTaskSwitchingTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

    }
}
