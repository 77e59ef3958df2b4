/*
 * Builds the assessment phase. It places the data source, the "default" dataset and the first
 * stimulus set on the task config. It then creates the item configurator and its config from them,
 * and shows the tutorial keyed "task". The practice, remedial, task-only and tutorial builders
 * inherit this and change the dataset key, task and tutorial keys.
 */
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;
using TaskPattern;
using LowPowerDisplay;

namespace Back2
{
	public class Back2AssessmentTaskBuilder : Back2BaseTaskBuilder
	{
		/// <summary>
		/// Order matters: dataSource is stored before UseDataset reads it, and stimulusSet before
		/// ItemConfiguratorConfig copies it. UseDataset is virtual, so derived builders get their
		/// own dataset through this same path.
		/// </summary>
		protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      var builder = base.BaseBuilder();

      _taskConfig.dataSource = _dataSource;
			_taskConfig.dataset = UseDataset(_taskConfig.dataSource);

      // Always the first stimulus set; an empty list throws.
      _taskConfig.stimulusSet = ((Back2TaskControllerViewElements)_viewElements).stimulusSets[0];

      builder.SetTaskConfig(_taskConfig);

      string stimTypeKey = "";
      builder.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));

      builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

      return builder;
    }


    /// <summary>
    /// Returns null, with a logged error, if the data source has no such key.
    /// </summary>
    protected override Back2Dataset UseDataset(Back2DataSource dataSource)
    {
    	return dataSource.DatasetWithKey("default");
    }




   	protected override ICoreTaskTros UseCoreTaskTros()
   	{
   		return new MuriTutorialTros();
   	}

   	/// <summary>
   	/// Tutorial content shown around this phase, looked up by these keys.
   	/// </summary>
   	protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
   	{
   		var config = new MuriTutorialsTrosConfig
   		{
   			tutorialKeys = new string[]{"task"}
   		};

   		return config;
   	}

   }
}
