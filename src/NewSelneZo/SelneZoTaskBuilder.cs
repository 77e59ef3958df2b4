/*
 * Builders for each phase of the multi-feature test, all derived from the assessment builder. Its
 * BaseBuilder writes the data source, a dataset and the first stimulus set into the task config,
 * then sets the item configurator and its config from that dataset. Subclasses only change what
 * the virtual hooks return: the dataset key UseDataset picks, the task and view classes created,
 * and the tutorial keys the tros config lists. Because BaseBuilder calls UseDataset virtually, a
 * subclass override decides the dataset even though the base method makes the assignment.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using NewMuri.Databind;
using TaskPattern;
using UnityEngine;
using UnityEngine.Assertions;

namespace NewSelneZo {
    /// <summary>
    /// Builds the assessment phase over the dataset named by datasetId, with the single tutorial
    /// key "task".
    /// </summary>
    public class SelneZoAssessmentTaskBuilder : SelneZoBaseTaskBuilder {
        protected override CoreGeneralTaskBuilder BaseBuilder() {
            var builder = base.BaseBuilder();
            _taskConfig.dataSource = _dataSource;
            // Set before ItemConfiguratorConfig below and before subclasses read
            // _taskConfig.dataset, both of which depend on it; the virtual call picks the
            // subclass's key.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first entry of stimulusSets is used; an empty list makes the indexer throw
            // ArgumentOutOfRangeException.
            _taskConfig.stimulusSet = ((SelneZoTaskControllerViewElements) _viewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);

            builder.SetItemConfigurator(ItemConfiguratorWithKey(""));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }
        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new[] {"task"};
            return config;
        }
    }
    
    /// <summary>
    /// Same result as SelneZoSelectedTutorialTaskBuilder with 1: tutorial task and views over the
    /// zero-trial tutorial dataset, with the initial and colour practice keys.
    /// </summary>
    public class SelneZoTutorialTaskBuilder : SelneZoAssessmentTaskBuilder {
        protected override CoreGeneralTaskBuilder BaseBuilder() {
            return base.BaseBuilder();
        }
        
        protected override GeneralTask UseTask() {
            return new MuriTutorialTask();
        }
        
        protected override GeneralTaskView UseStimulusView() {
            return new MuriTutorialStimulusView();
        }
        
        protected override GeneralTaskResponseView UseResponseView() {
            return new MuriTutorialResponseView();
        }
        
        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new [] {"multi-practice-initial", "multi-color-practice"};
            return config;
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey("tutorial");
        }
    }
    
    /// <summary>
    /// Like the builder above, but lists the shape practice key in place of the colour one.
    /// </summary>
    public class SelneZoTutorial2TaskBuilder : SelneZoAssessmentTaskBuilder {
        protected override CoreGeneralTaskBuilder BaseBuilder() {
            return base.BaseBuilder();
        }
        
        protected override GeneralTask UseTask() {
            return new MuriTutorialTask();
        }
        
        protected override GeneralTaskView UseStimulusView() {
            return new MuriTutorialStimulusView();
        }
        
        protected override GeneralTaskResponseView UseResponseView() {
            return new MuriTutorialResponseView();
        }
        
        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new [] {"multi-practice-initial", "multi-shape-practice"};
            return config;
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey("tutorial");
        }
    }
    
    /// <summary>
    /// Tutorial builder whose keys are chosen by number; these are the numbers BuildTutorials in
    /// the tasks provider assigns to its six flags.
    /// </summary>
    public class SelneZoSelectedTutorialTaskBuilder : SelneZoAssessmentTaskBuilder
    {
        int selectedTutorial;
        string[] selectedTutorialString;

        public SelneZoSelectedTutorialTaskBuilder(int selectedTutorial)
        {
            this.selectedTutorial = selectedTutorial;

            // Every list starts with the initial practice key. Cases 1 to 5 add one more key each
            // (colour, shape, edge, direction, mix), case 6 lists all of them, and any other
            // number falls back to the same list as case 5.
            switch (selectedTutorial)
            {
                case 1:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-color-practice"};
                    break;
                case 2:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-shape-practice"};
                    break;
                case 3:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-edge-practice"};
                    break;
                case 4:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-direction-practice"};
                    break;
                case 5:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-mix-practice"};
                    break;
                case 6:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-color-practice", "multi-shape-practice", "multi-edge-practice", "multi-direction-practice", "multi-mix-practice"};
                    break;
                default:
                    selectedTutorialString = new string[]
                        {"multi-practice-initial", "multi-mix-practice"};
                     break;
            }
        }
        
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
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
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = selectedTutorialString;
            return config;
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource)
        {
            // The data source always creates the tutorial dataset with zero trials.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
    
    /// <summary>
    /// Sizes the sequence algorithm config to the dataset's trial count. Example:
    /// fixedPracticeTrials "4, 0, 7" against ten loaded items gives three trials, so count is 3.
    /// </summary>
    public class SelneZoPracticeTaskBuilder : SelneZoAssessmentTaskBuilder {
        
        protected override CoreGeneralTaskBuilder BaseBuilder() {
            var builder = base.BaseBuilder();
            // Reads the dataset that base.BaseBuilder stored through UseDataset, so each subclass
            // gets the count of its own dataset.
            var count = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(count));
            builder.SetTaskViewConfig(UseTaskViewConfig(false));
            return builder;

        }
        
        protected override GeneralTask UseTask() {
            return new SelneZoPracticeTask();
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey("practice");
        }
        
       
        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new[] { "practice" };
            return config;
        }
    }
    
    /// <summary>
    /// Works like the practice builder, but over the practice2 dataset with the initial and
    /// direction practice keys.
    /// </summary>
    public class SelneZoPractice2TaskBuilder : SelneZoAssessmentTaskBuilder {
        
        protected override CoreGeneralTaskBuilder BaseBuilder() {
            var builder = base.BaseBuilder();
            var count = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(count));
            builder.SetTaskViewConfig(UseTaskViewConfig(false));
            return builder;

        }
        
        protected override GeneralTask UseTask() {
            return new SelneZoPractice2Task();
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey("practice2");
        }
        
       
        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new[] { "multi-practice-initial", "multi-direction-practice" };
            return config;
        }
    }
    /// <summary>
    /// Inherits the practice BaseBuilder, so its count comes from the remedial dataset, which the
    /// data source fills from the same fixedPracticeTrials selection as practice.
    /// </summary>
    public class SelneZoRemedialTaskBuilder : SelneZoPracticeTaskBuilder {
        
        protected override GeneralTask UseTask() {
            return new SelneZoRemedialTask();
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey("remedial");
        }
        
        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new[] { "remedial" };
            return config;
        }
    }
    
    /// <summary>
    /// Inherits the practice sequence sizing and reads the remedial2 dataset, which is filled from
    /// fixedPractice2Trials; it lists all six tutorial keys.
    /// </summary>
    public class SelneZoRemedial2TaskBuilder : SelneZoPracticeTaskBuilder {
        
        protected override GeneralTask UseTask() {
            return new SelneZoRemedial2Task();
        }

        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey("remedial2");
        }
        
        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new[] { "multi-practice-initial", "multi-color-practice", "multi-shape-practice", "multi-edge-practice", "multi-direction-practice", "multi-mix-practice" };
            return config;
        }
    }
    
    /// <summary>
    /// Runs the datasetId dataset with the task-only task and returns null for both tros hooks,
    /// unlike every other builder here.
    /// </summary>
    public class SelneZoTaskOnlyTaskBuilder : SelneZoAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask() {
            return new SelneZoTaskOnlyTask();
        }
        
        protected override SelneZoDataset UseDataset(SelneZoDataSource dataSource) {
            return  dataSource.DatasetWithKey(_taskConfig.datasetId);
        }
        
        protected override ICoreTaskTros UseCoreTaskTros() {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
            return null;
        }
    }
}
