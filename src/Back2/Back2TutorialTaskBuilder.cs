using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;
using TaskPattern;
using LowPowerDisplay;

namespace Back2
{
	/// <summary>
	/// Builds the tutorial phase: tutorial task and views in place of the Back2 ones, the empty
	/// "tutorial" dataset, and nine tutorial screens.
	/// </summary>
	public class Back2TutorialTaskBuilder : Back2AssessmentTaskBuilder
	{
    /// <summary>
    /// Adds nothing to the assessment setup.
    /// </summary>
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      var builder = base.BaseBuilder();

      return builder;
    }


    protected override GeneralTask UseTask()
    {
      return new MuriTutorialTask();
    }

    protected override GeneralTaskView UseStimulusView()
    {
      return new MuriTutorialStimulusView();
    }

    protected override GeneralTaskResponseView UseResponseView()
    {

      return new MuriTutorialResponseView();
    }



		/// <summary>
		/// This dataset has zero trials and no evaluator.
		/// </summary>
		protected override Back2Dataset UseDataset(Back2DataSource dataSource)
		{
			return dataSource.DatasetWithKey("tutorial");
		}



   	protected override ICoreTaskTros UseCoreTaskTros()
   	{
   		return new MuriTutorialTros();
   	}

   	/// <summary>
   	/// The keys appear in this order.
   	/// </summary>
   	protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
   	{
   		var config = new MuriTutorialsTrosConfig
   		{
   			tutorialKeys = new string[]
   			{
     			"back2-01",
     			"back2-02",
     			"back2-03",
     			"back2-04",
     			"back2-05",
     			"back2-06",
     			"back2-07",
     			"back2-08",
     			"back2-09"
 	 			}
   		};

   		return config;
   	}

	}
}
