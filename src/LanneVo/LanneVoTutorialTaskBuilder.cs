/*
 * Builder for the tutorial run. It swaps the task, the task view and the stimulus and response
 * views for tutorial versions, and uses the tutorial dataset. Data source, stimulus set and
 * configurator wiring are inherited from LanneVoAssessmentTaskBuilder.BaseBuilder, which this
 * BaseBuilder override only forwards to.
 */
using UnityEngine;
using Core.SystemSettings;

using JALVOTIA.Core;
using JALVOTIA;
using CoreTP;
using TaskPattern;


namespace LanneVo
{
    public class LanneVoTutorialTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new SolvirelTutorialTaskView();
        }
        
        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }
        
        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        /// <summary>
        /// Five tutorial keys in this order; they replace the parent's single "task" key rather
        /// than adding to it.
        /// </summary>
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new []
                {
                    "simon-squared-01",
                    "simon-squared-02",
                    "simon-squared-03",
                    "simon-squared-04",
                    "simon-squared-05"
                }
            };
        }
        
        /// <summary>
        /// The tutorial dataset is created with zero trials, so NextTrialWithIndex returns null for
        /// every index.
        /// </summary>
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }

        

    }
}
