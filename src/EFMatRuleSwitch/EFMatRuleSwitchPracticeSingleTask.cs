/*
 * Single-rule practice fails once errors reach singlePracticeErrorsForRemedial, e.g. on the third
 * error for a threshold of 3.
 */
using EFMat;
using EFMatCongruency;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeSingleTask : EFMatRuleSwitchPracticeTask
    {
        protected override bool FailedPractice()
        {
            return PracticeMissCount() >= _taskConfig.singlePracticeErrorsForRemedial;
        }
    }
}
