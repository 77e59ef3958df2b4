/*
 * Builder for the main run and base class of the other Velme builders. BaseBuilder stores the data
 * source, the dataset chosen by the virtual UseDataset and the first stimulus set in the task
 * config. It then hands that config, and a configurator bound to the dataset, to the core builder.
 */
using UnityEngine;
using Algorithm.ItemSelector;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;
using CoreTP;

namespace LanneVo
{
    public class LanneVoAssessmentTaskBuilder : LanneVoBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            // The dataset must be stored before ItemConfiguratorConfig reads it below; subclasses
            // change only the key, through UseDataset.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // At least one stimulus set is needed in the view elements; an empty list throws here.
            _taskConfig.stimulusSet = ((LanneVoTaskControllerViewElements)_viewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            
            string key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            
            return builder;
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new []{"task"}
            };
        }
    }
}
