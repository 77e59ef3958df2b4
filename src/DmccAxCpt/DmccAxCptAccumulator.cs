/*
 * Tallies DMCC AX-CPT trial results into running counts of trials, correct answers, incorrect
 * answers and unanswered trials. AddResults creates the output object on first use and then hands
 * each result to DoAddResults, which updates the counters in place. The summary logger later reads
 * these counts from the output.
 */
using UnityEngine;
using JALVOTIA;
using TaskPattern;
using EFMat;

namespace DmccAxCpt
{
    public class DmccAxCptAccumulator : EFMatAccumulator
    {
        private DmccAxCptTaskConfig _taskConfig; 
        /// <summary>
        /// Casts the base AccumulatorOutput, so it yields null while no output of this type has
        /// been created.
        /// </summary>
        private DmccAxCptAccumulatorOutput _output { get => AccumulatorOutput as DmccAxCptAccumulatorOutput; }

        private double totalAbsoluteError;
        private double totalAverageDifference;

        public override void AddResults(TaskPattern.ITaskTrialResult taskTrialResult, TaskPattern.ITaskTrialOutput trialOutput)
        {
            // Because creation is lazy, the first call sets up a fresh output and every later call
            // adds to that same object.
            if (AccumulatorOutput == null) {AccumulatorOutput = CreateOutputObject();}
            DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(TaskPattern.ITaskTrialResult taskTrialResult, TaskPattern.ITaskTrialOutput trialOutput)
        {
            DmccAxCptTaskTrialResult r = taskTrialResult as DmccAxCptTaskTrialResult;
            // Expects a DmccAxCptTaskTrialResult. A timed-out trial counts only as no response,
            // whatever isCorrect holds, so correct plus incorrect plus no response stays equal to
            // totalTrials; e.g. three trials (correct, timed out, wrong) give 1, 1, 1 and 3.
            _output.totalTrials += 1;
            
            _output.totalCorrect = r.timedOut ? _output.totalCorrect : 
                r.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
            _output.totalIncorrect = r.timedOut ? _output.totalIncorrect : 
                !r.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
            _output.totalNoResponse = r.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccAxCptAccumulatorOutput();
        }

        public override ITaskAccumulatorOutput Output() => _output;

        public void SetTaskConfig(DmccAxCptTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }

    public class DmccAxCptAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;
        
        public double minValueLog;
        public double maxValueLog;
        public double valueRange;
        public double averageAbsoluteError;
        public double averageDifference;
    }
}
