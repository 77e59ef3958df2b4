/*
 * Stage builder for the assessment-style stages and the base of most other stages. Its BaseBuilder
 * fills the cloned task config with the data source, a dataset chosen by the overridable
 * UseDataset, and the first stimulus set. It then registers that config and an item configurator
 * built from it.
 */
using NewJalvotia;
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptAssessmentTaskBuilder : DmccAxCptBaseTaskBuilder
    {

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            // These assignments must come before SetTaskConfig and ItemConfiguratorConfig, because
            // both read the filled config.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            _taskConfig.stimulusSet = ((DmccAxCptTaskControllerViewElements)_viewElements).stimulusSets[0];
            
            builder.SetTaskConfig(_taskConfig);


            var key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // Looks up the configured datasetId. A value that matches none of the data source's
            // keys logs an error and yields null.
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "task" },
            };
        }

    }
}
