/*
 * Builds the remedial phase like practice, with its own task, the "remedial" dataset and the
 * "remedial" tutorial key.
 */
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;
using TaskPattern;
using LowPowerDisplay;

namespace Back2
{
	public class Back2RemedialTaskBuilder : Back2PracticeTaskBuilder
	{
    protected override GeneralTask UseTask()
    {
      return new Back2RemedialTask();
    }

		/// <summary>
		/// The data source builds this dataset from the practice trial list.
		/// </summary>
		protected override Back2Dataset UseDataset(Back2DataSource dataSource)
		{
			return dataSource.DatasetWithKey("remedial");
		}


   	protected override ICoreTaskTros UseCoreTaskTros()
   	{
   		return new MuriTutorialTros();
   	}

   	protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
   	{
   		var config = new MuriTutorialsTrosConfig
   		{
   			tutorialKeys = new string[]{"remedial"}
   		};

   		return config;
   	}
	}
}
