/*
 * Builds the assessment part. It fills the task config with the shared data source, the "default"
 * dataset and the first stimulus set, and then attaches an item configurator bound to that
 * dataset. It shows the tutorial entry keyed "task". The other stage builders reuse this
 * BaseBuilder and override UseDataset.
 */
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaAssessmentTaskBuilder: DalbeViaBaseTaskBuilder
    {

        protected override JALVOTIA.Core.CoreGeneralTaskBuilder BaseBuilder() {
            var builder = base.BaseBuilder();
            // The dataset is set before ItemConfiguratorConfig runs, because that config reads
            // _taskConfig.dataset and _taskConfig.stimulusSet.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Requires at least one stimulus set. An empty list throws
            // ArgumentOutOfRangeException.
            _taskConfig.stimulusSet = ((DalbeViaTaskControllerViewElements)_viewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            string stimType = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimType));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            return builder;
        }

        /// <summary>
        /// When the key is missing, DatasetWithKey logs an error and returns null.
        /// </summary>
        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource) {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            JalvotiaTutorialsTrosConfig config = new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] { "task" },
            };
            return config;
        }
    }
}
