/*
 * Practice variant of the fluency task that counts incorrect trials and reports in its task output
 * whether that count reached the remedial threshold.
 */
using TaskPattern;
using BGC.Debugging;

namespace EFMatFluency {
    public class EFMatFluencyPracticeTask : EFMatFluencyTask, IPracticeTask, IAbortablePracticeTask {

        protected int practiceErrors;

        protected override ITaskTrialResult EvaluateTrial (ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var result = base.EvaluateTrial (trial, trialOutput) as EFMatFluencyTaskTrialResult;
            // Any result whose isCorrect is false counts, including timeouts.
            if (!result.isCorrect) {
                practiceErrors++;
            }

            return result;
        }

        protected int PracticeMissCount() {
            return practiceErrors;
        }

        protected virtual bool FailedPractice() {
            // With practiceErrorsForRemedial at 3, for example, three incorrect practice trials
            // mark the practice as failed.
            return PracticeMissCount () >= _taskConfig.practiceErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput() {
            return new EFMat.EFMatTaskOutput () {
                failedPractice = FailedPractice ()
            };
        }

    }
}
