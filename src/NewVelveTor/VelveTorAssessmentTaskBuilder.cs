/*
 * Assessment stage builder and the parent of the other stage builders. After the base wiring, it
 * stores the data source and the dataset chosen by UseDataset on the task config, takes the first
 * stimulus set from the view elements, re-applies the config, and then attaches the item
 * configurator and its config. Subclasses mostly change only the dataset key, the task or the
 * tutorial screens.
 */
using TaskPattern;
using EFMat;
using NewMuri;
using CoreTP;
using NewMuri.Core;

#nullable enable
namespace NewVelveTor
{
    ///
    /// Assessment builder provides a configuration for running the NewVelveTor assessment version
    public class VelveTorAssessmentTaskBuilder : VelveTorBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder cgb = base.BaseBuilder();

            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);

            // Index 0 is read with no check, so an empty stimulusSets list throws here.
            _taskConfig.stimulusSet = ((VelveTorTaskControllerViewElements)_viewElements).stimulusSets[0];

            cgb.SetTaskConfig(_taskConfig); // Need to update the taskConfig
            

            string stimTypeKey = "";
            
            cgb.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));
            // ItemConfiguratorConfig reads stimulusSet, so this call must stay after the
            // assignment above.
            cgb.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return cgb;
        }

        protected override VelveTorDataset? UseDataset(VelveTorDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros? UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig? UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig ttrosConfig = new MuriTutorialsTrosConfig();
            // Selects the single task tutorial key.
            ttrosConfig.tutorialKeys = new string[]{"task"};

            return ttrosConfig;
        }
    }
}
