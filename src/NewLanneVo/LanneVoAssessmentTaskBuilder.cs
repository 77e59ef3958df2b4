/*
 * Builds the Simon-squared assessment stage from the "default" dataset. It is also the base for
 * the other stage builders, which change its dataset, task and Tros settings through the virtual
 * methods it calls.
 */
using CoreSequence;
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoAssessmentTaskBuilder : LanneVoBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            
            // The dataset is chosen through the virtual UseDataset, so subclasses change the
            // dataset key without touching this method. The dataset must be stored on the config
            // before ItemConfiguratorConfig reads it.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Always takes the first stimulus set, so the list must hold at least one entry.
            _taskConfig.stimulusSet = ((LanneVoTaskControllerViewElements)_viewElements).stimulusSets[0];
            
            builder.SetTaskConfig(_taskConfig);
            
            var stimulusKey = "";
            
            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimulusKey));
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
        
        /// <summary>
        /// Passes the single tutorial key "task" to the Tros config.
        /// </summary>
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new []
                {
                    "task"
                }
            };
        }
    }
}
