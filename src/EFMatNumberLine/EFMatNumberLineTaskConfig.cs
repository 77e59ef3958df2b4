/*
 * Serializable settings for the number-line task and the record the task builds for each trial.
 * The task reads logging meta and timing through the interfaces this config implements.
 */
using System;
using TaskPattern;

namespace EFMatNumberLine
{
    [Serializable]
    public class EFMatNumberLineTaskConfig : ITaskConfig, EFMat.IEFMatHasLoggingMeta, ITaskTimingConfigSource
    {
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment,
            MAX
        }
        
        /// <summary>
        /// Flags and data sources, all set from serialized data.
        /// </summary>
        public bool taskOnly;
        public bool enableTutorial = true;
        public bool enablePractice = true;
        public bool enableRemedial = true;

        public EFMatNumberLineDataSource dataSource;
        public EFMatNumberLineDataset dataset;
        public EFMatNumberLineStimulusSet stimulusSet;

        public bool usingRemedial;
        public int practiceErrorsForRemedial;

        /// <summary>
        /// Copied into each response view config by the task.
        /// </summary>
        public bool useSubmit = false;

        /// <summary>
        /// DecimalPercentage makes EvaluateTrial scale the item percent by 1000.
        /// </summary>
        public EFMatNumberLineDatasetItem.NumberSetLabel numberSetLabel;
        
        public TaskOnlyType taskOnlyType;
        public float cueTime = 1f;

        /// <summary>
        /// When null, SetupLoggers skips stage info and script context.
        /// </summary>
        public EFMat.EFMatLoggingMeta LoggingMeta
        {
            get;
            set;
        }

        /// <summary>
        /// The task casts this to EFMatNumberlineTimingConfig, so other timing types arrive as
        /// null.
        /// </summary>
        public ITaskTimingConfig TimingConfig 
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Filled by EvaluateTrial; on timeout stimAndAnswerDifference, percentageAbsoluteError and
    /// responseTime hold -1.
    /// </summary>
    [Serializable]
    public class EFMatNumberLineTaskTrialResult : GeneralTaskTrialResult
    {
        public float targetPercent;
        public float targetValue;
        public float selectedPercent;
        public float stimAndAnswerDifference;
        public float percentageAbsoluteError;
        public double firstClick;
        public double presentationTime;
        public double responseTime;
        public float firstAnswer;
        public float finalAnswer;
        public bool perfectAnswer;
        public bool timeOut;
    }

}
