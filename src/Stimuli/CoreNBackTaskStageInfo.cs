/*
 * Declares the n-back stage's settings as properties. Each input property shares its
 * DisplayInputField key with one display attribute on the class, and that attribute gives the
 * field's label, default and, for numbers, its bounds. The three outputs each pair an int value
 * with a key string under one shared name. Three slots take an object chosen from the types their
 * AppendSelection lists: the algorithm, the difficulty-change group and the session timer. The
 * algorithm types below add nothing to their go/no-go bases, except the recency-weighted one,
 * which adds an accuracy output pair.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using CoreNBack;
using CoreSessionTimer;

namespace Stimuli
{
    /// <summary>
    /// Info for the n-back stage: a stream of NumTrials pictures of the stimulus type, NumTargets
    /// and NumLures of them expected (a target matches the picture N back, a lure one nearby), each
    /// answered match or no match, at the N the algorithm gives from StartingDifficulty on. The
    /// practice, remedial and tutorial streams are given as the pictures' numbers, comma-separated.
    /// Times are in seconds.
    /// </summary>
    [PropertyChoiceTitle("Core NBack Task", "CoreNBackTask")]
    [PropertyChoiceInfo("Core NBack Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core NBack Task")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only Type")]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [StringFieldDisplay("StimulsSetKey", "StimulusSet Key", "")]
    [EnumDropdownDisplay("StimType", "Stim Type")]
    [IntFieldDisplay("NumTrials", "Num Trials", 40, 1, int.MaxValue)]
    [IntFieldDisplay("NumTargets", "Num Targets", 12, 0, int.MaxValue)]
    [IntFieldDisplay("NumLures", "Num Lures", 12, 0, int.MaxValue)]
    [IntFieldDisplay("NumItemsInStimSet", "Num Items In Stim Set", 6, 2, int.MaxValue)]
    [IntFieldDisplay("StartingDifficulty", "Starting N", 2, 1, int.MaxValue)]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 2.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackLingerDuration", "Feedback Linger Duration", 0.3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIAfterFeedback", "ITI After Feedback", 0.2, 0, double.MaxValue, "s")]
    [StringFieldDisplay("FixedPracticeTrials", "Fixed Practice Trials", "1, 2, 1, 3, 2, 3")]
    [StringFieldDisplay("FixedRemedialTrials", "Fixed Remedial Trials", "2, 3, 2, 1, 3, 1")]
    [StringFieldDisplay("FixedTutorialTrials", "Fixed Tutorial Trials", "")]
    [BoolDisplay("EnableAudio", "Enable Audio", false)]
    [DoubleFieldDisplay("StimSizeScale", "Stim Size Scale", 1.0, 0, double.MaxValue)]
    [BoolDisplay("ShowAssessmentFeedback", "Show Assessment Feedback", false)]
    [BoolDisplay("ShowFeedbackSquare", "Show Feedback Square", true)]
    [BoolDisplay("DisableBackgroundImage", "Disable Background Image", false)]
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm State", false)]
    [StringFieldDisplay("AlgorithmStateKey", "Saved Algorithm State Key", "")]
    [BoolDisplay("ResetAlgorithmState", "Reset Previously Saved Algorithm State", false)]
    [StringFieldDisplay("ErrorCountOut", "Error Count Out", "")]
    [StringFieldDisplay("CurrentDifficultyOut", "Current Difficulty Out", "")]
    [StringFieldDisplay("HighestDifficultyOut", "Highest Difficulty Out", "")]
    [BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
    [EnumDropdownDisplay("SkinType", "Skin", (int)global::SkinType.EFMat, null)]
    public class CoreNBackTaskStageInfo : GeneralBatteryStageInfo
    {
        // Stage lists show StageLabel, which the class's StageLabel string field defaults to "Core
        // NBack Task", the same text as the stage type.
        public override string DisplayStageTypeText => "Core NBack Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // Its dropdown attribute names no default, unlike SkinType's, which passes EFMat cast to
        // int.
        [DisplayInputField("TaskOnlyType")] public CoreNBackTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("StimulsSetKey")] public string StimulsSetKey { get; set; }
        [DisplayInputField("StimType")] public CoreNBackDatasetItem.StimType StimType { get; set; }
        // The defaults are 40 trials, with 12 expected targets and 12 lures. Targets and lures may
        // each be set to 0, while the trial count starts at 1.
        [DisplayInputField("NumTrials")] public int NumTrials { get; set; }
        [DisplayInputField("NumTargets")] public int NumTargets { get; set; }
        [DisplayInputField("NumLures")] public int NumLures { get; set; }
        // At least 2 pictures are in the set, and 6 by default.
        [DisplayInputField("NumItemsInStimSet")] public int NumItemsInStimSet { get; set; }
        // Shown as "Starting N". N begins at 2 by default, and the field takes nothing below 1.
        [DisplayInputField("StartingDifficulty")] public int StartingDifficulty { get; set; }
        // These three timings are held as float under double-field attributes. The defaults are
        // 2.5 s to respond, 0.3 s of feedback and 0.2 s after it.
        [DisplayInputField("ResponseTimeoutTime")] public float ResponseTimeoutTime { get; set; }
        [DisplayInputField("FeedbackLingerDuration")] public float FeedbackLingerDuration { get; set; }
        [DisplayInputField("ITIAfterFeedback")] public float ITIAfterFeedback { get; set; }
        // These are picture numbers, comma-separated. The default practice "1, 2, 1, 3, 2, 3" and
        // remedial "2, 3, 2, 1, 3, 1" each use only pictures 1 to 3, and the tutorial list below
        // is empty by default.
        [DisplayInputField("FixedPracticeTrials")] public string FixedPracticeTrials { get; set; }
        [DisplayInputField("FixedRemedialTrials")] public string FixedRemedialTrials { get; set; }
        [DisplayInputField("FixedTutorialTrials")] public string FixedTutorialTrials { get; set; }
        [DisplayInputField("EnableAudio")] public bool EnableAudio { get; set; }
        // Defaults to 1.0; the field takes any value from 0 up.
        [DisplayInputField("StimSizeScale")] public double StimSizeScale { get; set; }
        [DisplayInputField("ShowAssessmentFeedback")] public bool ShowAssessmentFeedback { get; set; }
        [DisplayInputField("ShowFeedbackSquare")] public bool ShowFeedbackSquare { get; set; }
        [DisplayInputField("DisableBackgroundImage")] public bool DisableBackgroundImage { get; set; }
        // Saving is off by default, AlgorithmStateKey is empty, and ResetAlgorithmState is also
        // off.
        [DisplayInputField("SaveAlgorithmState")] public bool SaveAlgorithmState { get; set; }
        [DisplayInputField("AlgorithmStateKey")] public string AlgorithmStateKey { get; set; }
        [DisplayInputField("ResetAlgorithmState")] public bool ResetAlgorithmState { get; set; }
        [DisplayInputField("ShowSessionDebug")] public bool ShowSessionDebug { get; set; }
        [DisplayInputField("SkinType")] public global::SkinType SkinType { get; set; }

        // Each output pairs an int marked OutputField with a string marked DisplayOutputFieldKey
        // under the same name. The key string's field comes from the StringFieldDisplay of that
        // name on the class, which is empty by default.
        [OutputField("ErrorCountOut")] public int ErrorCountOut { get; set; }
        [DisplayOutputFieldKey("ErrorCountOut")] public string ErrorCountOutKey { get; set; }
        [OutputField("CurrentDifficultyOut")] public int CurrentDifficultyOut { get; set; }
        [DisplayOutputFieldKey("CurrentDifficultyOut")] public string CurrentDifficultyOutKey { get; set; }
        [OutputField("HighestDifficultyOut")] public int HighestDifficultyOut { get; set; }
        [DisplayOutputFieldKey("HighestDifficultyOut")] public string HighestDifficultyOutKey { get; set; }

        // Only these four types are offered, in this order. Each is an n-back subclass of a
        // go/no-go algorithm, declared below.
        [AppendSelection(typeof(CoreNBackStandardProgressionMaxErrorsAlgorithm), typeof(CoreNBackSimpleStaircaseAlgorithm),
            typeof(CoreNBackOnlineWeightedAlgorithm), typeof(CoreNBackRecencyWeightedAlgorithm))]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // Typed as any property group, but NBackDifficultyChangeProperties is the only choice
        // offered.
        [PropertyGroupTitle("Difficulty Change Properties", "")]
        [AppendSelection(typeof(NBackDifficultyChangeProperties))]
        public IPropertyGroup DifficultyChangeProperties { get; set; }

        // Offers the two timer property types, with the group title attached to the same property.
        [AppendSelection(typeof(NullSessionTimedTaskProperties), typeof(GeneralSessionTimedTaskProperties))]
        [PropertyGroupTitle("Session Timer Properties", "")]
        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
    }

    /// <summary>
    /// The n-back's algorithm choices: the go/no-go's, with their fields and defaults.
    /// </summary>
    public class CoreNBackStandardProgressionMaxErrorsAlgorithm : GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm
    {
    }

    /// <summary>
    /// Like its two neighbours, it declares no members of its own and inherits everything from its
    /// go/no-go base.
    /// </summary>
    public class CoreNBackSimpleStaircaseAlgorithm : GoNoGoSimpleStaircaseDifficultyAlgorithm
    {
    }

    public class CoreNBackOnlineWeightedAlgorithm : GoNoGoOnlineWeightedAccuracyAlgorithm
    {
    }

    /// <summary>
    /// Its accuracy estimate as the stage ended is an output of the stage.
    /// </summary>
    [StringFieldDisplay("AccuracyOut", "Accuracy Out", "")]
    public class CoreNBackRecencyWeightedAlgorithm : GoNoGoRecencyWeightedAccuracyAlgorithm
    {
        /// <summary>
        /// Paired with AccuracyOutKey by the shared name. The class-level StringFieldDisplay of
        /// AccuracyOut supplies the key's field, empty by default.
        /// </summary>
        [OutputField("AccuracyOut")] public double AccuracyOut { get; set; }
        [DisplayOutputFieldKey("AccuracyOut")] public string AccuracyOutKey { get; set; }
    }

    /// <summary>
    /// When a change of N is an event: a change to one of TargetDifficulties (comma-separated),
    /// or any change with TriggerOnAnyChange; DifficultyChangedBehavior says what it does.
    /// </summary>
    [StringFieldDisplay("TargetDifficulties", "Target Difficulties", "")]
    [BoolDisplay("TriggerOnAnyChange", "Trigger On Any Change", false)]
    [EnumDropdownDisplay("DifficultyChangedBehavior", "Difficulty Changed Behavior")]
    public class NBackDifficultyChangeProperties : CommonPropertyGroup
    {
        /// <summary>
        /// Kept as text and empty by default. TriggerOnAnyChange defaults to false, and the
        /// behavior's dropdown names no default.
        /// </summary>
        [DisplayInputField("TargetDifficulties")] public string TargetDifficulties { get; set; }
        [DisplayInputField("TriggerOnAnyChange")] public bool TriggerOnAnyChange { get; set; }
        [DisplayInputField("DifficultyChangedBehavior")] public CoreNBackDifficultyChange.Behavior DifficultyChangedBehavior { get; set; }
    }
}
