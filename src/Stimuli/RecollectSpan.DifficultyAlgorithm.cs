/*
 * Declares the editable configuration of a RecollectSpan task stage. Each class-level display
 * attribute registers a field under a string key, with a label, a default and sometimes a range.
 * The property tagged with the same key string holds that field's value. Input properties carry
 * settings into the task. The three Out properties are tagged as output fields, and each has a
 * string Key property beside it. The AppendSelection properties restrict the difficulty algorithm,
 * the trial sequences and the session timer to a fixed set of types that can be chosen.
 */
using System.Collections.Generic;
using BGC.Parameters;

namespace Stimuli
{
    // The choice attributes list this stage type as RecollectSpan Task, and StageLabel defaults to
    // the same text. The declarations below give the defaults for the inputs: a TaskOnlyType
    // dropdown starting at None, backspaces bounded from 0 to int.MaxValue with a default of 1,
    // feedback time 2 s, linger time 1 s, base response time 6 s plus an extra-time field of 0.5
    // s, encode time 2 s and ISI 1 s. Of these, FeedbackTime and AdditionalTimeForEachItem have no
    // lower bound above double.MinValue, while the others stop at 0.
    [PropertyChoiceInfo("RecollectSpan Task")]
    [PropertyChoiceTitle("RecollectSpan Task", "RecollectSpanTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "RecollectSpan Task")]

    //config selections
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", (int)RecollectSpan.RecollectSpanTaskConfig.TaskOnlyType.None, "GetTaskType")]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "EnablePractice", true)]
    [BoolDisplay("EnableRemedial", "EnableRemedial", true)]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Num Practice Errors For Remedial", 1)]
    [BoolDisplay("RefreshResponseTimeOnInput", "Refresh Response Time On Input", true)]

    //RecollectSpan core config
    [StringFieldDisplay("StimulusSetKey", "StimulusSet Key", "default")]
    [IntFieldDisplay("BackSpaceLimit", "Amount of Backspaces Allowed", 1, 0, int.MaxValue)]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1)]
    [StringFieldDisplay("CurrentDifficultyOut", "Current Difficulty Out", "")]
    [StringFieldDisplay("HighestDifficultyOut", "Highest Difficulty Out", "")]
    [StringFieldDisplay("ErrorCountOut", "Error Count Out", "")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 2.0, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackLingerDuration", "Feedback Image Linger Duration", 1.0f, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("BaseResponseTimeLimit", "Base Time To Response", 6.0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("AdditionalTimeForEachItem", "Additional Time to Respond For Each Item", 0.5, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplay("EncodeTime", "Time to Encode Each Stim", 2.0f, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ISITime", "Time Between Stimuli", 1.0f, 0, double.MaxValue, "s")]
    [StringFieldDisplay("CustomPracticeTrials", "Custom Practice Trial Sequence", "7F3, G5D2, R9M4")]
    [StringFieldDisplay("CustomRemedialTrials", "Custom Remedial Trial Sequence", "P1C, T4B2, S7N2")]
    [StringFieldDisplay("CustomTutorialTrials", "Custom Tutorial Trial Sequence", "")]
    [BoolDisplay("UseDistractors", "Use Distractors", false)]
    [IntFieldDisplay("MinDistractors", "Min distractors", 1)]
    [IntFieldDisplay("MaxDistractorsBase", "Max distractors", 2)]
    [DoubleFieldDisplay("MaxDistractorsRatio", "Max distractor ratio", 0.333)]
    [BoolDisplay("UseComplex", "Is Complex", false)]
    [BoolDisplay("UseComplexTapping", "Complex tapping", false)]
    [BoolDisplay("UseComplexTimeLimit", "Use Complex Time Limit", true)]
    [DoubleFieldDisplay("ComplexTimeLimit", "Complex Time Limit", 5.0f, 0, 10.0f, "")]

    //algorithm state
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm State", false)]
    [StringFieldDisplay("AlgorithmStateKey", "Saved Algorithm State Key", "")]
    [BoolDisplay("ResetAlgorithmState", "Reset Previously Saved Algorithm State", false)]

    [BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
    public class RecollectSpanTaskStageInfo : GeneralBatteryStageInfo
    {
        // The type text is fixed, while the two overrides below return the user-set StageLabel
        // instead.
        public override string DisplayStageTypeText => "RecollectSpan Task";

        public override string DisplayText => StageLabel;

        public override string DisplayName => StageLabel;

        #region config
        // Selects which single phase to run. The dropdown options come from GetTaskType.
        [DisplayInputField("TaskOnlyType")]
        public RecollectSpan.RecollectSpanTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }
        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }
        [DisplayInputField("UsingRemedial")]
        public bool UsingRemedial { get; set; }
        // Defaults to 1, and its declaration gives no range.
        [DisplayInputField("PracticeErrorsForRemedial")]
        public int PracticeErrorsForRemedial { get; set; }
        #endregion

        #region core config
        // Its declaration bounds it from 0 to int.MaxValue, with a default of 1.
        [DisplayInputField("BackSpaceLimit")]
        public int BackSpaceLimit { get; set; }

        [DisplayInputField("FeedbackTime")]
        public double FeedbackTime { get; set; }

        [DisplayInputField("FeedbackLingerDuration")]
        public double FeedbackLingerDuration { get; set; }

        [DisplayInputField("BaseResponseTimeLimit")]
        public double BaseResponseTimeLimit { get; set; }

        [DisplayInputField("AdditionalTimeForEachItem")]
        public double AdditionalTimeForEachItem { get; set; }

        // EncodeTime (default 2 s) and ISITime (default 1 s) are both bounded below at 0.
        [DisplayInputField("EncodeTime")]
        public double EncodeTime { get; set; }

        [DisplayInputField("ISITime")]
        public double ISITime { get; set; }

        [DisplayInputField("StimulusSetKey")]
        public string StimulusSetKey { get; set; }

        // The default practice list is three comma-separated entries and the remedial default is
        // also three. The tutorial list defaults to empty.
        [DisplayInputField("CustomPracticeTrials")]
        public string CustomPracticeTrials { get; set; }
        
        [DisplayInputField("CustomRemedialTrials")]
        public string CustomRemedialTrials { get; set; }

        [DisplayInputField("CustomTutorialTrials")]
        public string CustomTutorialTrials { get; set; }

        // Defaults to 1. Unlike the starting levels declared on the algorithm classes, it has no
        // range here.
        [DisplayInputField("StartingDifficulty")]
        public int StartingDifficulty { get; set; }

        // Companion key for StartingDifficulty, tagged with the same key string.
        [DisplayInputFieldKey("StartingDifficulty")]
        public string StartingDifficultyKey { get; set; }

        // Each output is an int property followed by a string Key property that carries the same
        // key string. HighestDifficultyOut and ErrorCountOut repeat this pattern.
        [OutputField("CurrentDifficultyOut")]
        public int CurrentDifficultyOut { get; set; }

        [DisplayOutputFieldKey("CurrentDifficultyOut")]
        public string CurrentDifficultyOutKey { get; set; }

        [OutputField("HighestDifficultyOut")]
        public int HighestDifficultyOut { get; set; }

        [DisplayOutputFieldKey("HighestDifficultyOut")]
        public string HighestDifficultyOutKey { get; set; }

        [OutputField("ErrorCountOut")]
        public int ErrorCountOut { get; set; }

        [DisplayOutputFieldKey("ErrorCountOut")]
        public string ErrorCountOutKey { get; set; }

        // Any of seven algorithm types can be chosen. The two SimpleStaircase entries share a base
        // class but declare different bounds: the Class variant allows a maximum level up to 15
        // with a default of 15, and the other caps every level at 10.
        [AppendSelection(typeof(RecollectSpanStandardAlgorithm),
            typeof(RecollectSpanLivesDifficultyAlgorithm),
            typeof(RecollectSpanSimpleStaircaseAlgorithmClass),
            typeof(RecollectSpanFixedAlgorithm),
            typeof(RecollectSpanSimpleStaircaseAlgorithm),
            typeof(RecollectSpanOnlineWeightedAlgorithm),
            typeof(RecollectSpanRecencyWeightedAlgorithm))]
        public Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // Chooses between no predetermined sequences and a custom list. The custom list's default
        // has four newline-separated entries, such as 12 and 1234.
        [AppendSelection(typeof(NoPredeterminedSequences),
            typeof(CustomRecollectSpanSequences))]
        public BGC.SequenceType.ISequencesType Sequence { get; set; }

        // Supplies the TaskOnlyType dropdown, which names this method by string in the class-level
        // attribute. Each pair maps an enum value to a label, so Measurement shows as Assessment
        // and PracticeRemedial as Practice and Remedial.
        public static List<BGC.Parameters.ValueNamePair> GetTaskType()
        {
            return new List<BGC.Parameters.ValueNamePair>
            {
                new BGC.Parameters.ValueNamePair((int)RecollectSpan.RecollectSpanTaskConfig.TaskOnlyType.None, "None"),
                new BGC.Parameters.ValueNamePair((int)RecollectSpan.RecollectSpanTaskConfig.TaskOnlyType.Practice, "Practice"),
                new BGC.Parameters.ValueNamePair((int)RecollectSpan.RecollectSpanTaskConfig.TaskOnlyType.PracticeRemedial, "Practice and Remedial"),
                new BGC.Parameters.ValueNamePair((int)RecollectSpan.RecollectSpanTaskConfig.TaskOnlyType.Measurement, "Assessment")
            };
        }

        // Distractors are off by default, with a min of 1, a max base of 2 and a ratio of 0.333.
        // No bounds are declared for any of them.
        [DisplayInputField("UseDistractors")]
        public bool UseDistractors { get; set; }

        [DisplayInputField("MinDistractors")]
        public int MinDistractors { get; set; }

        [DisplayInputField("MaxDistractorsBase")]
        public int MaxDistractorsBase { get; set; }

        [DisplayInputField("MaxDistractorsRatio")]
        public double MaxDistractorsRatio { get; set; }

        // Complex mode is off by default. ComplexTimeLimit is bounded from 0 to 10 with a default
        // of 5 and no unit label.
        [DisplayInputField("UseComplex")]
        public bool UseComplex { get; set; }

        [DisplayInputField("UseComplexTapping")]
        public bool UseComplexTapping { get; set; }

        [DisplayInputField("UseComplexTimeLimit")]
        public bool UseComplexTimeLimit { get; set; }

        [DisplayInputField("ComplexTimeLimit")]
        public double ComplexTimeLimit { get; set; }

        //algorithm state
        [DisplayInputField("SaveAlgorithmState")]
        public bool SaveAlgorithmState { get; set; }

        // Defaults to empty. SaveAlgorithmState and ResetAlgorithmState both default to false.
        [DisplayInputField("AlgorithmStateKey")]
        public string AlgorithmStateKey { get; set; }

        [DisplayInputField("ResetAlgorithmState")]
        public bool ResetAlgorithmState { get; set; }

        // Chooses between the null and the general session timer properties, shown under a Session
        // Timer Properties group title.
        [AppendSelection(
            typeof(CoreSessionTimer.NullSessionTimedTaskProperties),
            typeof(CoreSessionTimer.GeneralSessionTimedTaskProperties))]
        [PropertyGroupTitle("Session Timer Properties", "")]
        public CoreSessionTimer.ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }

        [DisplayInputField("ShowSessionDebug")]
        public bool ShowSessionDebug { get; set; }
        #endregion
    }
}
