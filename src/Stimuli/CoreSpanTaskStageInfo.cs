/*
 * Declares the span stage's settings as properties, each paired by key with a display attribute on
 * the class that gives its label, default and, for most numbers, bounds. Two slots take a chosen
 * object: the algorithm, offered only as CoreSpanStandardAlgorithm, and the sequence source,
 * either NoPredeterminedSequences or the custom span sequences type. CoreSpanStandardAlgorithm
 * adds nothing to its base. NoPredeterminedSequences carries an empty sequence list and an
 * Initialize that does nothing.
 */
using BGC.Parameters;
using CoreSpan;

namespace Stimuli
{
    /// <summary>
    /// Info for the span (letter-number sequencing) stage: sequences shown item by item, answered
    /// on the letter-number keyboard with their numbers, then their letters, each in ascending
    /// order. The tutorial, practice and remedial sequences are comma-separated; the assessment's
    /// lengths follow the algorithm. Times are in seconds.
    /// </summary>
    [PropertyChoiceTitle("Core Span Task", "CoreSpanTask")]
    [PropertyChoiceInfo("Core Span Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core Span Task")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Num Practice Errors For Remedial", 1)]
    [StringFieldDisplay("StimulsSetKey", "StimulusSet Key", "example")]
    [IntFieldDisplay("BackSpaceLimit", "Amount of Backspaces Allowed", 1, 0, int.MaxValue)]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 2.0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackLingerDuration", "Feedback Image Linger Duration", 1.0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15.0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("EncodeTime", "Time to Encode Each Stim", 2.0, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ISITime", "Time Between Stimuli", 1.0, 0, double.MaxValue, "s")]
    [StringFieldDisplay("CustomPracticeTrials", "Custom Practice Trial Sequence", "7F3, G5D2, R9M4")]
    [StringFieldDisplay("CustomRemedialTrials", "Custom Remedial Trial Sequence", "P1C, T4B2, S7N2")]
    [StringFieldDisplay("CustomTutorialTrials", "Custom Tutorial Trial Sequence", "")]
    [EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
    public class CoreSpanTaskStageInfo : GeneralBatteryStageInfo
    {
        // Stage lists show StageLabel, which defaults to "Core Span Task".
        public override string DisplayStageTypeText => "Core Span Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("TaskOnlyType")] public CoreSpanTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        // UsingRemedial and EnableRemedial are separate flags, both true by default.
        [DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
        // Its IntFieldDisplay gives a default of 1 but, unlike the other int field here, no
        // bounds.
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        [DisplayInputField("StimulsSetKey")] public string StimulsSetKey { get; set; }
        // Defaults to 1 backspace; 0 is the lowest value the field takes.
        [DisplayInputField("BackSpaceLimit")] public int BackSpaceLimit { get; set; }
        // These five timings are held as float under double-field attributes. The defaults are 2 s
        // of feedback, 1 s of image linger, 15 s to respond, 2 s per item and 1 s between items.
        [DisplayInputField("FeedbackTime")] public float FeedbackTime { get; set; }
        [DisplayInputField("FeedbackLingerDuration")] public float FeedbackLingerDuration { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public float ResponseTimeoutTime { get; set; }
        [DisplayInputField("EncodeTime")] public float EncodeTime { get; set; }
        [DisplayInputField("ISITime")] public float ISITime { get; set; }
        // Each comma-separated entry is one sequence, so "G5D2" shows four items. By the answer
        // rule in the class summary, it is answered 2, 5, then D, G.
        [DisplayInputField("CustomPracticeTrials")] public string CustomPracticeTrials { get; set; }
        [DisplayInputField("CustomRemedialTrials")] public string CustomRemedialTrials { get; set; }
        // Empty by default, unlike the practice and remedial sequences.
        [DisplayInputField("CustomTutorialTrials")] public string CustomTutorialTrials { get; set; }
        [DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }

        [AppendSelection(typeof(CoreSpanStandardAlgorithm))]
        public Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // NoPredeterminedSequences is the first of the two choices.
        [AppendSelection(typeof(NoPredeterminedSequences), typeof(BGC.SequenceType.CustomCoreSpanSequencesType))]
        public BGC.SequenceType.ISequencesType Sequence { get; set; }
    }

    /// <summary>
    /// The span's standard algorithm: Recollect Span's, with its fields and defaults.
    /// </summary>
    public class CoreSpanStandardAlgorithm : RecollectSpanStandardAlgorithm
    {
    }

    /// <summary>
    /// No sequence is given: each one is drawn at random.
    /// </summary>
    public class NoPredeterminedSequences : CommonPropertyGroup, BGC.SequenceType.ISequencesType
    {
        /// <summary>
        /// A new, empty list is created with each instance and exposed get-only; nothing in this
        /// class adds to it.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.List<string>> Sequences { get; } =
            new System.Collections.Generic.List<System.Collections.Generic.List<string>>();

        /// <summary>
        /// Does nothing, so Sequences stays empty.
        /// </summary>
        public void Initialize()
        {
        }
    }
}
