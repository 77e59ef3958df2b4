/*
 * Configures the general task builder for the one assessment task. It stores the data source and
 * its "default" dataset in the task config and takes the first stimulus set from the view
 * elements, so that list must not be empty. It then wires in an item configurator and a
 * configurator config built from that dataset.
 */
using TaskPattern;
using JALVOTIA.Core;

namespace MuriHub
{

  public class MuriHubAssessmentTaskBuilder : MuriHubBaseTaskBuilder
  {
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      CoreGeneralTaskBuilder builder = base.BaseBuilder();
      _taskConfig.dataSource = _dataSource;
      _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
      _taskConfig.stimulusSet = (_viewElements as MuriHubTaskControllerViewElements).stimulusSets[0];
      builder.SetTaskConfig(_taskConfig);
      var itemConfiguratorKey = "";
      builder.SetItemConfigurator(ItemConfiguratorWithKey(itemConfiguratorKey));
      builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
      return builder;
    }
    
    protected override MuriHubDataset UseDataset(MuriHubDataSource dataSource)
    {
      return dataSource.DatasetWithKey("default");
    }

  }

}
