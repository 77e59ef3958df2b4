/*
 * Builds the ordered task list for the multi-feature test from one config. It first creates a
 * single data source from the trial JSON. It then adds a tutorial task for each enabled tutorial,
 * practice or remedial flag, and finally a task-only phase, a practice plus remedial pair, or an
 * assessment. Every task comes from a builder that ConfigureBuilder fills with the shared data
 * source, the view elements and a config from ShallowCloneConfig, so the data source must exist
 * before any builder runs.
 */
using System;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using NewMuri.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using CoreTP;
using NewMuri.Core;
using Object = UnityEngine.Object;

using TaskPattern;
using Random = UnityEngine.Random;

namespace NewSelneZo 
{
    public class SelneZoTasksProvider : CoreTasksProvider
    {
        public SelneZoDataSource DataSource { get; set; }

        /// <summary>
        /// Resolves to null when TaskConfig is not a SelneZoTaskConfig, and every member access
        /// below then throws.
        /// </summary>
        private SelneZoTaskConfig _taskConfig => TaskConfig as SelneZoTaskConfig;

        Dictionary<int, bool> tutorialSelection;

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            // Must come first: every builder reads DataSource in ConfigureBuilder and looks up its
            // dataset there.
            CreateDataSource();
            BuildTutorials();
            
            if (_taskConfig.taskOnly)
            {
                // Only an empty string counts as no selection here, so a null list lands in the
                // later branches. Example: with both practice lists empty you get task only; with
                // a practice list and an empty fixedTrials you get practice then remedial; with
                // all lists filled you get task only.
                if (_taskConfig.fixedPracticeTrials == "" && _taskConfig.fixedPracticeTrials2 == "")
                {
                    BuildTaskOnly();            
                }
                else if (_taskConfig.fixedTrials == "")
                {
                    BuildPractice();
                    BuildRemedial();
                }                
                else
                {
                    BuildTaskOnly();
                }
            }
            else if (_taskConfig.enableAssessment)
            {
                // Reached only when taskOnly is false.
                BuildAssessment();
            }
        }

        void BuildTutorials()
        {
            tutorialSelection = new Dictionary<int, bool>
            {
                {1, _taskConfig.enableTutorial},
                {2, _taskConfig.enableTutorial2},
                {3, _taskConfig.enablePractice},
                {4, _taskConfig.enablePractice2},
                {5, _taskConfig.enableRemedial},
                {6, _taskConfig.enableRemedial2}
            };
            // Walks keys 1 to 6 in order, so enabled phases are always added in this fixed order.
            // The key is the same number that SelneZoSelectedTutorialTaskBuilder switches on.
            for (int i = 1; i < tutorialSelection.Count + 1; i++)
            {
                if (tutorialSelection[i])
                {
                    BuildSelectedTutorial(i);
                }
            }
        }

        void BuildTaskOnly()
        {
            BuildTask(new SelneZoTaskOnlyTaskBuilder());
        }

        void BuildPractice()
        {
            BuildTask(new SelneZoPracticeTaskBuilder());
        }

        void BuildRemedial()
        {
            BuildTask(new SelneZoRemedialTaskBuilder());
        }

        void BuildAssessment()
        {
            BuildTask(new SelneZoAssessmentTaskBuilder());
        }

        void BuildSelectedTutorial(int selectedTutorial)
        {
            BuildTask(new SelneZoSelectedTutorialTaskBuilder(selectedTutorial));
        }

        void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }
       
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Builders write dataSource, dataset and stimulusSet into the config they receive, so
            // each one gets what ShallowCloneConfig returns rather than _taskConfig.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            var dataSource = new SelneZoDataSource();
            // Configure parses the JSON and builds every dataset at once. The explicit casts throw
            // InvalidCastException if ViewElements or TimingConfig are of other types.
            dataSource.Configure(new SelneZoDataSourceConfig
            {
                datasetId = _taskConfig.datasetId,
                datasetSourceAssetSet = ((SelneZoTaskControllerViewElements) ViewElements).datasetSourceAssetSet,
                timingConfig = (SelneZoTimingConfig) _taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                fixedPractice2Trials = _taskConfig.fixedPracticeTrials2,
                trialJsonFile = _taskConfig.trialJsonFile
              
            });    
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}
