using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;

using UnityEngine;

namespace DmccCuedTaskSwitching {
 /// <summary>
 /// Assessment builder variant for the baseline tutorial. It swaps in the tutorial task, the
 /// tutorial stimulus and response views, and a TROS config with seven tutorial keys. Unlike the
 /// other tutorial builders, it also overrides the dataset and picks the empty "tutorial" set.
 /// </summary>
 public class DmccCuedTaskSwitchingTutorialTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
{
   protected override CoreGeneralTaskBuilder BaseBuilder()
   {
       // Adds nothing and returns the parent's base builder unchanged.
       return base.BaseBuilder();
   }
    protected override TaskPattern.GeneralTask UseTask()
    {
        return new MuriTutorialTask();
    }

 
    protected override TaskPattern.GeneralTaskView UseStimulusView()
    {
        return new MuriTutorialStimulusView();
    }
    protected override TaskPattern.GeneralTaskResponseView UseResponseView()
    {
        return new MuriTutorialResponseView();
    }
    protected override ICoreTaskTros UseCoreTaskTros()
    {
        return new MuriTutorialTros();
    }

    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
        var config = new MuriTutorialsTrosConfig();
        // Seven keys, numbered 01 through 07, all handed over in one array in this order.
        config.tutorialKeys = new string[] { "cued-baseline-01", "cued-baseline-02", "cued-baseline-03", "cued-baseline-04", "cued-baseline-05", "cued-baseline-06", "cued-baseline-07" };
        return config;
    }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
        // The "tutorial" dataset has no trials, so the item configurator's SetTrial fails for
        // every index and no trial config is produced.
        return dataSource.DatasetWithKey("tutorial");
    }
}


}
