/*
 * Builds the practice phase on the assessment builder. It takes the "practice" dataset, sizes the
 * sequence by that dataset's trial count, turns progress display off, and uses the "practice"
 * tutorial key.
 */
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;
using TaskPattern;
using LowPowerDisplay;

namespace Back2
{
	public class Back2PracticeTaskBuilder : Back2AssessmentTaskBuilder
	{
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      // By the time base.BaseBuilder returns, the overridden UseDataset has already put the
      // practice dataset on the config.
      var builder = base.BaseBuilder();

      int numTrials;

      // Example: fixedPracticeTrials "0,2,5" with at least six loaded items gives three trials,
      // and 3 is passed to the algorithm config. An empty fixed list means every loaded item is
      // counted.
      numTrials = _taskConfig.dataset.Trials.Count;
      builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(numTrials));
      builder.SetTaskViewConfig(UseTaskViewConfig(false));

      return builder;
    }


    protected override GeneralTask UseTask()
    {
      return new Back2PracticeTask();
    }


    protected override Back2Dataset UseDataset(Back2DataSource dataSource)
    {
    	return dataSource.DatasetWithKey("practice");
    }



   	protected override ICoreTaskTros UseCoreTaskTros()
   	{
   		return new MuriTutorialTros();
   	}

   	protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
   	{
   		var config = new MuriTutorialsTrosConfig
   		{
   			tutorialKeys = new string[]{"practice"}
   		};

   		return config;
   	}
	}
}
