using UnityEngine;
using TaskPattern;
using BGC.TaskUtility;
using BGC.Core;
using BGC.Utility;
using LightJson;
using ZENTANOR;
using EFMat;



namespace EFMatPasat
{
    /// <summary>
    /// Practice version of the PASAT task that counts trials not marked correct. Its task output
    /// reports failedPractice once that count reaches the config's practiceErrorsForRemedial
    /// threshold.
    /// </summary>
    public class EFMatPasatPracticeTask : EFMatPasatTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors;
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            EFMatPasatTaskTrialResult pasatResult = base.EvaluateTrial(trial, trialOutput) as EFMatPasatTaskTrialResult;

            // Every result whose isCorrect is false is counted. The counter is never reset in this
            // class, so it spans the whole task.
            if (!pasatResult.isCorrect)
            {
                practiceErrors++;
            }

            return pasatResult;
        }

        protected int PracticeMissCount()
        {           
            return practiceErrors;
        }

        protected virtual bool FailedPractice()
        {
            // For example, with a threshold of 3, three misses fail the practice and two pass it.
            return PracticeMissCount() >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }
}
