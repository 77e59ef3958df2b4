/*
 * Builds the main test session. After the base setup it writes onto its config copy the shared
 * data source, the dataset chosen by datasetId and the first stimulus set. It then gives the
 * builder that config, an item configurator and a configurator config built from the dataset.
 * Tutorial screens keyed "task" come before it.
 */
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using CTP = CoreTP;

namespace DmccStroop
{
    public class DmccStroopAssessmentTaskBuilder : DmccStroopBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // Order matters: the dataset is picked from the data source stored here, and
            // ItemConfiguratorConfig reads both dataset and stimulusSet.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Throws if the scene lists no stimulus sets.
            _taskConfig.stimulusSet = (_viewElements as DmccStroopTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            string key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            return builder;
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            // An unknown datasetId logs an error and leaves the dataset null.
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig {
                tutorialKeys = new[] { "task" }
            };
            return config;
        }

    }
}
