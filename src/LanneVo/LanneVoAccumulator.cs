/*
 * Counts the trials' outcomes: each trial is correct, incorrect or, when it timed out, without a
 * response. The build compiles this file into the flanker task, the new Simon task, the listening
 * task and the match-to-sample task too (the last two add their part of the class).
 */
using EFMat;
using TaskPattern;

namespace LanneVo
{
    public partial class LanneVoAccumulator : EFMatAccumulator
    {
        private LanneVoTaskConfig _taskConfig;
        private LanneVoAccumulatorOutput _output => AccumulatorOutput as LanneVoAccumulatorOutput;

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            LanneVoTaskTrialResult result = taskTrialResult as LanneVoTaskTrialResult;
            _output.totalTrials++;
            if (result.timedOut)
            {
                _output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                _output.totalCorrect++;
            }
            else
            {
                _output.totalIncorrect++;
            }
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new LanneVoAccumulatorOutput();
        }

        /// <summary>
        /// The task hands over its config before each result; the counts need nothing of it.
        /// </summary>
        public void SetTaskConfig(LanneVoTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }

    public class LanneVoAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
