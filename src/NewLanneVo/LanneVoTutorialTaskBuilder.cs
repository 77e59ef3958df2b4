/*
 * Tutorial stage: swaps in the tutorial task, task view, stimulus view and response view, loads
 * the "tutorial" dataset, and passes five tutorial keys to the Tros config.
 */
using NewMuri;
using NewMuri.Core;
using CoreTP;
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoTutorialTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        /// <summary>
        /// Adds nothing to the inherited assessment setup.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            
            return builder;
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
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            // The keys are passed in this order.
            return new MuriTutorialsTrosConfig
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
        /// The tutorial list also feeds the item configurator config built in the inherited
        /// BaseBuilder.
        /// </summary>
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}
