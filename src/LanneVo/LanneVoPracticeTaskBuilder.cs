/*
 * Builder for the practice run: it reuses the assessment wiring but adds a sequence sized to its
 * own dataset and hides progress.
 */
using UnityEngine;
using Core.SystemSettings;
using JALVOTIA;
using JALVOTIA.Core;
using Algorithm.ItemSelector;
using TaskPattern;
using CoreTP;

namespace LanneVo
{
    public class LanneVoPracticeTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // base.BaseBuilder must run first because it stores the dataset read on the next line.
            // For example, a practice index string naming six valid items gives trialsCount 6.
            var builder = base.BaseBuilder();

            var trialsCount = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialsCount));
            builder.SetTaskViewConfig(UseTaskViewConfig(false));
            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new LanneVoPracticeTask();
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new []{"practice"}
            };
        }
    }
}
