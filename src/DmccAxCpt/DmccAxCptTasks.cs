using UnityEngine;
using EFMat;
using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// Counts every evaluated trial as a practice error, so FailedPractice holds after any trial
    /// and the remedial round that follows a practice runs.
    /// </summary>
    public class DmccAxCptPracticeTask : DmccAxCptTask, IPracticeTask, IAbortablePracticeTask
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
    /// The second round's practice, the same as the first.
    /// </summary>
    public class DmccAxCptPractice2Task : DmccAxCptPracticeTask { }

    /// <summary>
    /// Scores like the base task; the runner runs it only right after a failed practice.
    /// </summary>
    public class DmccAxCptRemedialTask : DmccAxCptTask, IRemedialTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Remedial");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }

    /// <summary>
    /// The second round's remedial task, the same as the first.
    /// </summary>
    public class DmccAxCptRemedial2Task : DmccAxCptRemedialTask { }

    /// <summary>
    /// Marked as a practice task, but it only adds a log line to the base evaluation.
    /// </summary>
    public class DmccAxCptTaskOnlyTask : DmccAxCptTask, IPracticeTask
    {
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            Debug.Log("Task Only");
            return base.EvaluateTrial(trial, trialOutput);
        }
    }
}
