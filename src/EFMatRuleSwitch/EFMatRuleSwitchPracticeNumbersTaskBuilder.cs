/*
 * Builds the number-only practice block, using the single-rule practice task and the
 * "number_practice" dataset.
 */
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeNumbersTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatRuleSwitchPracticeSingleTask();
        }

        protected override EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey("number_practice");
        }

		/// <summary>
		/// No intro activity precedes this practice block.
		/// </summary>
		protected override ITaskActivity UseTaskIntro(){ return null;}
    }
}
