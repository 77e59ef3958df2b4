/*
 * Practice version of the magnitude task that counts each trial judged incorrect, timeouts
 * included. At the end it reports whether that count reached the remedial threshold. EvaluateTrial
 * feeds the counter, and FailedPractice and TaskOutput read it.
 */
using EFMat;
using EFMatComparison;
using TaskPattern;

namespace EFMatMagnitude
{
    public class EFMatMagnitudePracticeTask : EFMatMagnitudeTask, IPracticeTask, IAbortablePracticeTask
    {

        protected int practiceErrors = 0;

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            EFMatComparisonFeedbackProperties properties = base.CreateTrialFeedbackProperties(trialOutput, trialResult) as EFMatComparisonFeedbackProperties;

            return properties;
        }



        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatMagnitudeTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as EFMatMagnitudeTaskTrialResult;

            // Timed-out trials count too, since the base evaluation marks them incorrect.
            if (!result.isCorrect)
            {
                practiceErrors++;
            }

            return result;
        }


        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        /// <summary>
        /// Example: with practiceErrorsForRemedial at 3, three misses give true and two give false;
        /// a threshold of 0 makes every run count as failed.
        /// </summary>
        protected virtual bool FailedPractice()
        {
            return PracticeMissCount() >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput
            {
                failedPractice = FailedPractice()
            };
        }
    }
}
