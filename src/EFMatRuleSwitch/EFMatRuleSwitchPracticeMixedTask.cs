/*
 * Mixed-rule practice fails once errors reach the task config's mixedPracticeErrorsForRemedial
 * threshold.
 */
using EFMat;
using EFMatCongruency;

namespace EFMatRuleSwitch {
    public class EFMatRuleSwitchPracticeMixedTask : EFMatRuleSwitchPracticeTask
    {
        protected override bool FailedPractice()
        {
            return PracticeMissCount() >= _taskConfig.mixedPracticeErrorsForRemedial;
        }
    }
}
