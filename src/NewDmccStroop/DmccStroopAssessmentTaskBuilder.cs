/*
 * Builds the scored block by storing the shared data source, the dataset from UseDataset and the
 * first stimulus set on the task config, then attaching an item configurator over that dataset.
 * The practice, remedial, task-only and tutorial builders reuse this sequence.
 */
using NewMuri.Core;

namespace NewDmccStroop
{
    public class DmccStroopAssessmentTaskBuilder : DmccStroopBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Requires at least one entry in stimulusSets; only the first is read here.
            _taskConfig.stimulusSet = ((DmccStroopTaskControllerViewElements)_viewElements).stimulusSets[0];
            
            builder.SetTaskConfig(_taskConfig);
                        
            var key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));            
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            
            return builder;
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            // datasetId is used as the lookup key, so it must equal one of the data source's keys
            // (default, practice, remedial, tutorial), or null is returned.
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new NewMuri.MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            var config = new NewMuri.MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[]{ "task" };
            return config;
        }
    }
}
