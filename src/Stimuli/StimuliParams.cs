/*
 * Declares the settings for three test stages: a Stroop task and two squared tasks, a Flanker and
 * a Simon variant. The classes hold no logic. Class-level attributes register each setting under a
 * string key with its label, default value and, for numbers, a range and unit. Properties marked
 * DisplayInputField with the same key carry the chosen values. The two squared classes also
 * implement JALVOTIA.ISquaredStageInfo and supply static option lists, which the
 * EnumDropdownDisplay attributes name by method.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using BGC.Parameters;
using UnityEngine;


namespace Stimuli
{
	/// <summary>
	/// Info for DMCC Stroop Task stage.
	/// </summary>
	[PropertyChoiceTitle("DMCC Stroop Task", "DmccStroopTask")]
	[PropertyChoiceInfo("DMCC Stroop Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "DMCC Stroop Task")]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "EnableTutorial", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[BoolDisplay("UseLinearLayout", "Use Linear Layout", false)]
	[BoolDisplay("ShowKeyLabels", "Show Key Labels", false)]
	[DoubleFieldDisplay("StimulusDuration", "Stimulus Duration", 0.5f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 0.25f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("BlankDuration", "Blank Duration", 0.0f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10.0f, 0.0, double.MaxValue, "s")]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
	[BoolDisplay("UseTrialCount", "Use Trial Count", false)]
	[IntFieldDisplay("TrialCount", "Trial Count", 0, int.MinValue, int.MaxValue, "")]
	public class DmccStroopTaskStageInfo : GeneralBatteryStageInfo
	{
		/// <summary>
		/// The stage type text is fixed per class, while DisplayText and DisplayName both echo the
		/// user-editable StageLabel. So two stages of the same type differ in display only by their
		/// label, whose default here is "DMCC Stroop Task".
		/// </summary>
		public override string DisplayStageTypeText => "DMCC Stroop Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		/// <summary>
		/// Each DisplayInputField key must match, character for character, a key declared in the
		/// class attributes above. A typo in either place leaves the property unbound to its
		/// declared label and default.
		/// </summary>
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		/// <summary>
		/// TaskOnly defaults to false, and EnableTutorial, EnablePractice and EnableRemedial each
		/// default to true, per the BoolDisplay attributes. These switches are stored
		/// independently; nothing here makes one depend on another.
		/// </summary>
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("UseLinearLayout")] public bool UseLinearLayout { get; set; }
		[DisplayInputField("ShowKeyLabels")] public bool ShowKeyLabels { get; set; }
		/// <summary>
		/// StimulusDuration, ITIDuration, BlankDuration and TrialTimeoutTime are in seconds (unit
		/// "s"), each ranging from 0.0 to double.MaxValue. Their defaults are 0.5, 0.25, 0.0 and
		/// 10.0. The float literals 0.5f and 0.25f widen to those doubles exactly.
		/// </summary>
		[DisplayInputField("StimulusDuration")] public double StimulusDuration { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("BlankDuration")] public double BlankDuration { get; set; }
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		/// <summary>
		/// Trials and PracticeTrials are free text fields that default to the empty string. This
		/// class does not parse or check them.
		/// </summary>
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		/// <summary>
		/// UseTrialCount (default false) and TrialCount (default 0) are separate values. The
		/// declared range for TrialCount runs from int.MinValue to int.MaxValue, so the field
		/// accepts negative numbers as entered.
		/// </summary>
		[DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
		[DisplayInputField("TrialCount")] public int TrialCount { get; set; }

		/// <summary>
		/// Algorithm has no DisplayInputField key. AppendSelection lists the five IItemSelector
		/// types offered for it: random without and with replacement, in order, reverse order, and
		/// ping-pong.
		/// </summary>
		[AppendSelection(typeof(RandomWithoutReplacementItemSelector), typeof(RandomWithReplacementItemSelector),
			typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector))]
		public IItemSelector Algorithm { get; set; }

		/// <summary>
		/// TimeConstraint offers two IAlgorithimTimeConstraints types, no constraint or a
		/// maximum-time constraint. The interface name is spelled IAlgorithimTimeConstraints and
		/// must be written that way to resolve.
		/// </summary>
		[AppendSelection(typeof(AlgorithmNoTimeConstraint), typeof(AlgorithmMaxTimeConstraint))]
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }
	}

	/// <summary>
	/// Info for Flanker Task test.
	/// </summary>
	[PropertyChoiceTitle("Squared Flanker Task", "DalbeViaTask")]
	[PropertyChoiceInfo("Squared Flanker Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Squared Flanker Task")]
	[BoolDisplay("UseCompressed", "Use Compressed", false)]
	[EnumDropdownDisplay("Response1Position", "Response 1 Position", 0, "GetPosition")]
	[EnumDropdownDisplay("StimulusPosition", "Stimulus Position", 1, "GetPosition")]
	[EnumDropdownDisplay("Response2Position", "Response 2 Position", 2, "GetPosition")]
	[DoubleFieldDisplay("Scale", "Scale", 1f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("ItemSpacing", "ItemSpacing", 50f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("RowSpacing", "RowSpacing", 50f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("RowSpacing2", "RowSpacing2", 50f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("boxHeight", "boxHeight", 200.0f, 10.0f, double.MaxValue, "")]
	[DoubleFieldDisplay("boxMargin", "boxMargin", 80.0f, 0.0, double.MaxValue, "")]
	[EnumDropdownDisplay("Font", "Font", 0, "GetFontType")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "EnableTutorial", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 0.0f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10.0f, 0.0, double.MaxValue, "s")]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
	[BoolDisplay("UseTrialCount", "Use Trial Count", false)]
	[IntFieldDisplay("TrialCount", "Trial Count", 0, int.MinValue, int.MaxValue, "")]

	public class DalbeViaTaskStageInfo : GeneralBatteryStageInfo, JALVOTIA.ISquaredStageInfo
	{
		// The display text follows the same pattern as the Stroop stage, with "Squared Flanker
		// Task" as the fixed type text and the default label. The PropertyChoiceTitle id
		// "DalbeViaTask" is the class name without its StageInfo suffix.
		public override string DisplayStageTypeText => "Squared Flanker Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// The shared task settings mirror the Stroop stage, with two differences: there are no
		// layout, stimulus or blank durations, and ITIDuration defaults to 0.0 seconds instead of
		// 0.25.
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		// UsingKeyboardInputs (default false) and KeyboardInputs (default empty text) are stored
		// as separate values. This class neither parses KeyboardInputs nor ties it to the flag.
		[DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
		[DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
		[DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		[DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
		[DisplayInputField("TrialCount")] public int TrialCount { get; set; }

		// Offers the same five item selectors as the Stroop stage.
		[AppendSelection(typeof(RandomWithoutReplacementItemSelector), typeof(RandomWithReplacementItemSelector),
			typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector))]
		public IItemSelector Algorithm { get; set; }

		[AppendSelection(typeof(AlgorithmNoTimeConstraint), typeof(AlgorithmMaxTimeConstraint))]
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }

		// Layout settings for the squared task come after the selector properties but before the
		// option-list methods. Any member that JALVOTIA.ISquaredStageInfo requires must be met by
		// public members of this class or its base, since no explicit interface implementations
		// are declared.
		[DisplayInputField("UseCompressed")] public bool UseCompressed { get; set; }
		// The three Position properties use dropdowns whose options come from GetPosition, named
		// by string in EnumDropdownDisplay. Their defaults are the integers 0, 1 and 2, for
		// Response 1, Stimulus and Response 2 respectively. These are compared against the integer
		// enum values GetPosition returns.
		[DisplayInputField("Response1Position")] public JALVOTIA.SquaredCompressedConfig.Position Response1Position { get; set; }
		[DisplayInputField("Response2Position")] public JALVOTIA.SquaredCompressedConfig.Position Response2Position { get; set; }
		[DisplayInputField("StimulusPosition")] public JALVOTIA.SquaredCompressedConfig.Position StimulusPosition { get; set; }
		// Scale defaults to 1, while ItemSpacing, RowSpacing and RowSpacing2 each default to 50.
		// All four have a floor of 0 and no unit.
		[DisplayInputField("Scale")] public double Scale { get; set; }
		[DisplayInputField("ItemSpacing")] public double ItemSpacing { get; set; }
		[DisplayInputField("RowSpacing")] public double RowSpacing { get; set; }
		[DisplayInputField("RowSpacing2")] public double RowSpacing2 { get; set; }
		// boxHeight is the only setting here with a nonzero floor: it ranges from 10 upward and
		// defaults to 200. boxMargin defaults to 80 with a floor of 0. Both keys are lower-case,
		// so any reference to them must match that case.
		[DisplayInputField("boxHeight")] public double boxHeight { get; set; }
		[DisplayInputField("boxMargin")] public double boxMargin { get; set; }
		// The Font dropdown defaults to integer 0 and takes its choices from GetFontType.
		[DisplayInputField("Font")] public JALVOTIA.SquaredCompressedConfig.FontType Font { get; set; }
		// Builds a new list on each call that pairs each FontType member's integer value with a
		// display name, giving two options: Proportional and Monospaced. EnumDropdownDisplay finds
		// this method by the string "GetFontType", so renaming it breaks the lookup.
		public static List<ValueNamePair> GetFontType() => new List<ValueNamePair>() { new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.FontType.Proportional, "Proportional"), new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.FontType.Monospaced, "Monospaced")};
		// Returns a fresh list of three position choices, Top, Middle and Bottom, each keyed by
		// the enum member's integer value. All three Position dropdowns find it by the name
		// "GetPosition".
		public static List<ValueNamePair> GetPosition() => new List<ValueNamePair>() { new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.Position.Top, "Top"), new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.Position.Middle, "Middle"), new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.Position.Bottom, "Bottom")};

	}

	/// <summary>
	/// Info for Simon Task test.
	/// </summary>
	[PropertyChoiceTitle("Squared Simon Task", "LanneVoTask")]
	[PropertyChoiceInfo("Squared Simon Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Squared Simon Task")]
	[BoolDisplay("UseCompressed", "Use Compressed", false)]
	[EnumDropdownDisplay("Response1Position", "Response 1 Position", 0, "GetPosition")]
	[EnumDropdownDisplay("StimulusPosition", "Stimulus Position", 1, "GetPosition")]
	[EnumDropdownDisplay("Response2Position", "Response 2 Position", 2, "GetPosition")]
	[DoubleFieldDisplay("Scale", "Scale", 1f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("ItemSpacing", "ItemSpacing", 50f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("RowSpacing", "RowSpacing", 50f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("RowSpacing2", "RowSpacing2", 50f, 0.0, double.MaxValue, "")]
	[DoubleFieldDisplay("boxHeight", "boxHeight", 200.0f, 10.0f, double.MaxValue, "")]
	[DoubleFieldDisplay("boxMargin", "boxMargin", 80.0f, 0.0, double.MaxValue, "")]
	[EnumDropdownDisplay("Font", "Font", 0, "GetFontType")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableTutorial", "EnableTutorial", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
	[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 0.0f, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10.0f, 0.0, double.MaxValue, "s")]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	[StringFieldDisplay("Trials", "Trials", "")]
	[StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
	[BoolDisplay("UseTrialCount", "Use Trial Count", false)]
	[IntFieldDisplay("TrialCount", "Trial Count", 0, int.MinValue, int.MaxValue, "")]

	public class LanneVoTaskStageInfo : GeneralBatteryStageInfo, JALVOTIA.ISquaredStageInfo
	{
		// Same pattern as the Flanker stage, with "Squared Simon Task" as the type text and
		// default label and "LanneVoTask" as the choice id. Apart from these names, its attribute
		// keys, defaults and ranges are identical to DalbeViaTaskStageInfo.
		public override string DisplayStageTypeText => "Squared Simon Task";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		// Same keys and defaults as the Flanker stage: ITIDuration defaults to 0.0 seconds,
		// TrialTimeoutTime to 10, and TrialCount ranges over the full int range.
		[DisplayInputField("DatasetId")] public string DatasetId { get; set; }
		[DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
		[DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
		[DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
		[DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
		[DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
		[DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
		[DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime { get; set; }
		[DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
		[DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
		[DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }
		[DisplayInputField("Trials")] public string Trials { get; set; }
		[DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
		[DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
		[DisplayInputField("TrialCount")] public int TrialCount { get; set; }

		// Offers the same five item selectors and two time constraints as the other stages.
		[AppendSelection(typeof(RandomWithoutReplacementItemSelector), typeof(RandomWithReplacementItemSelector),
			typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector))]
		public IItemSelector Algorithm { get; set; }

		[AppendSelection(typeof(AlgorithmNoTimeConstraint), typeof(AlgorithmMaxTimeConstraint))]
		public IAlgorithimTimeConstraints TimeConstraint { get; set; }

		// These layout properties use the same keys as the Flanker stage, so a key renamed in one
		// class must be renamed in the attributes and properties of that same class.
		[DisplayInputField("UseCompressed")] public bool UseCompressed { get; set; }
		// Position defaults are the integers 0, 1 and 2, for Response 1, Stimulus and Response 2
		// respectively, as in the Flanker stage.
		[DisplayInputField("Response1Position")] public JALVOTIA.SquaredCompressedConfig.Position Response1Position { get; set; }
		[DisplayInputField("Response2Position")] public JALVOTIA.SquaredCompressedConfig.Position Response2Position { get; set; }
		[DisplayInputField("StimulusPosition")] public JALVOTIA.SquaredCompressedConfig.Position StimulusPosition { get; set; }
		[DisplayInputField("Scale")] public double Scale { get; set; }
		[DisplayInputField("ItemSpacing")] public double ItemSpacing { get; set; }
		[DisplayInputField("RowSpacing")] public double RowSpacing { get; set; }
		[DisplayInputField("RowSpacing2")] public double RowSpacing2 { get; set; }
		// boxHeight has a floor of 10 and defaults to 200. boxMargin defaults to 80.
		[DisplayInputField("boxHeight")] public double boxHeight { get; set; }
		[DisplayInputField("boxMargin")] public double boxMargin { get; set; }
		[DisplayInputField("Font")] public JALVOTIA.SquaredCompressedConfig.FontType Font { get; set; }
		// Holds the same two font choices as the Flanker stage's method. It is found by name
		// through this class's own Font attribute.
		public static List<ValueNamePair> GetFontType() => new List<ValueNamePair>() { new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.FontType.Proportional, "Proportional"), new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.FontType.Monospaced, "Monospaced")};
		// Holds the same three position choices as the Flanker stage. It is looked up by name
		// through this class's own three EnumDropdownDisplay attributes.
		public static List<ValueNamePair> GetPosition() => new List<ValueNamePair>() { new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.Position.Top, "Top"), new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.Position.Middle, "Middle"), new ValueNamePair((int)JALVOTIA.SquaredCompressedConfig.Position.Bottom, "Bottom")};

	}
}
