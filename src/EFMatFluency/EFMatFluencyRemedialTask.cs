/*
 * Remedial variant of the practice task that never reports a failed practice, whatever its error
 * count.
 */
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyRemedialTask : EFMatFluencyPracticeTask, IRemedialTask
    {
        protected override bool FailedPractice()
        {
            return false;
        }
    }
}
