using EFMat;
using TaskPattern;
using UnityEngine;

namespace DmccStroop
{
    /// <summary>
    /// Counts every evaluated trial as a practice error, so FailedPractice holds after any trial
    /// and the remedial round that follows a practice runs.
    /// </summary>
    public class DmccStroopPracticeTask : DmccStroopTask, IPracticeTask, IAbortablePracticeTask
    {
        protected int practiceErrors;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            ITaskTrialResult result = base.EvaluateTrial(trial, trialOutput);
            Debug.Log("Practice");
            practiceErrors++;
            return result;
        }

        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        protected virtual bool FailedPractice()
        {
            return PracticeMissCount() >= 0;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }

    /// <summary>
    /// Scores like the base task; the runner runs it only right after a failed practice.
    /// </summary>
    public class DmccStroopRemedialTask : DmccStroopTask, IRemedialTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }

    /// <summary>
    /// Marked as a practice task, but it only adds a log line to the base evaluation.
    /// </summary>
    public class DmccStroopTaskOnlyTask : DmccStroopTask, IPracticeTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
