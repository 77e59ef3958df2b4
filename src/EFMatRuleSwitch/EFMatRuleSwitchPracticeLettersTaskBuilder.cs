/*
 * Builds the letter-only practice block, using the single-rule practice task and the
 * "letter_practice" dataset.
 */
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeLettersTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatRuleSwitchPracticeSingleTask();
        }


        protected override EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey("letter_practice");
        }

		/// <summary>
		/// All four intro hooks return null, so the block runs with no intro activity, config, view
		/// or view elements.
		/// </summary>
		protected override ITaskActivity UseTaskIntro(){ return null;}
		protected override ITaskActivityConfig UseTaskIntroConfig() { return null; }
		protected override ITaskView UseTaskIntroView() { return null; }
		protected override ITaskViewElements UseTaskIntroViewElements() { return null; }
    }
}
