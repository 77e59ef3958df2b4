/*
 * Builds the mixed letter/number practice block: a standard practice task on the
 * "letternumber_practice" dataset.
 */
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeLetterNumbersTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatRuleSwitchPracticeTask();
        }

        protected override EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey("letternumber_practice");
        }

		/// <summary>
		/// No intro activity is shown before this practice block.
		/// </summary>
		protected override ITaskActivity UseTaskIntro(){ return null;}
    }
}
