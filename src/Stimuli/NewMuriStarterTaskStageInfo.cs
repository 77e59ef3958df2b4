/*
 * Holds the settings for the New Muri Starter Task stage and shows them in the editor through
 * attributes rather than through code. The attributes on the class declare each field's key,
 * label, default and range, and each property's DisplayInputField key names one of those
 * declarations. Algorithm and ItemSelector are each picked from the types listed in their
 * AppendSelection attributes. The nested algorithm classes add no code to their bases. They only
 * attach the field defaults and ranges this task offers for each difficulty scheme. Nothing here
 * runs logic, so changing a default means editing an attribute value.
 */
using BGC.Parameters;
using Downloadable;
using NewMuri;
using NewRatColumnTask;
using UnityEngine;

using B83.ExpressionParser;
using UnityEngine.Assertions;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using UnityEngine.Events;

namespace Stimuli {
	/// <summary>
	/// Each attribute gives a key, a label, a default and, where present, a minimum, a maximum and
	/// a unit. For example, ITIDuration starts at 1.0 s with a floor of 0. Both button opacities
	/// are held between 0.0 and 1.0. KeyboardInputs gives no default.
	/// </summary>
	[PropertyChoiceTitle("New Muri Starter Task", "NewMuriStarterTask", ChoiceRenderingModifier.None)]
	[PropertyChoiceInfo("New Muri Starter Task")]
	[StringFieldDisplay("StageLabel", "Stage Label", "New Muri Starter Task")]
	[BoolDisplay("TaskOnly", "Task Only", false)]
	[BoolDisplay("EnableAssessment", "EnableAssessment", true)]
	[BoolDisplay("EnablePractice", "EnablePractice", true)]
	[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
	[BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
	[DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8.0, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Display Time", 0.5, 0.0, double.MaxValue, "s")]
	[BoolDisplay("FixedStimDuration", "Fixed Stim Duration", false)]
	[DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity", 1.0, 0.0, 1.0)]
	[DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25, 0.0, 1.0)]
	[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
	[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs")]
	[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
	
	public class NewMuriStarterTaskStageInfo : GeneralBatteryStageInfo {
		/// <summary>
		/// This fixed text names the stage type, while the two members below follow the
		/// user-editable StageLabel.
		/// </summary>
		public override string DisplayStageTypeText => "New Muri Starter Task";

		/// <summary>
		/// DisplayText and DisplayName both return StageLabel, so changing the label changes both.
		/// </summary>
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;

		/// <summary>
		/// The key string ties this property to the class-level declaration of the same name, which
		/// supplies its label and its default of false.
		/// </summary>
		[DisplayInputField("TaskOnly")]
		public bool TaskOnly { get; set; } 
		
		[DisplayInputField("EnableAssessment")]
		public bool EnableAssessment { get; set; } 
		
		[DisplayInputField("EnablePractice")]
		public bool EnablePractice { get; set; } 
		
		[DisplayInputField("EnableRemedial")]
		public bool EnableRemedial { get; set; } 
		
		[DisplayInputField("TutorialMode")]
		public bool TutorialMode { get; set; } 
		
		[DisplayInputField("ITIDuration")]
		public double ITIDuration { get; set; }
		
		[DisplayInputField("StimulusDisplayTime")]
		public double StimulusDisplayTime { get; set; }
		
		[DisplayInputField("ResponseTimeOutTime")]
		public double ResponseTimeOutTime { get; set; }
		
		[DisplayInputField("FeedbackDuration")]
		public double FeedbackDuration { get; set; }
		
		[DisplayInputField("FixedStimDuration")]
		public bool FixedStimDuration { get; set; }
		
		/// <summary>
		/// Only one feedback type, MuriFeedbackSettings, is offered here.
		/// </summary>
		[PropertyGroupTitle("Feedback Settings", "")]
		[AppendSelection(typeof(MuriFeedbackSettings))]
		public MuriFeedbackSettings FeedbackSettings { get; set; }
		
		/// <summary>
		/// Six difficulty algorithms are offered, each a nested subclass below that carries this
		/// task's defaults and ranges.
		/// </summary>
		[AppendSelection(typeof(NewMuriStarterStandardAlgorithm))]
		[AppendSelection(typeof(NewMuriStarterLivesDifficultyAlgorithm))]
		[AppendSelection(typeof(NewMuriStarterSimpleStaircaseAlgorithmClass))]
		[AppendSelection(typeof(NewMuriStarterFixedAlgorithm))]
		[AppendSelection(typeof(NewMuriStarterOnlineWeightedAlgorithm))]
		[AppendSelection(typeof(NewMuriStarterRecencyWeightedAlgorithm))]
		public IAdaptiveDifficultyAlgorithm Algorithm { get; set; } 

		/// <summary>
		/// Five item selectors are offered for the order in which trial items are picked.
		/// </summary>
		[PropertyGroupTitle("Trial Data Selection", "")]
		[AppendSelection(typeof(InOrderItemSelector))]
		[AppendSelection(typeof(ReverseOrderItemSelector))]
		[AppendSelection(typeof(PingPongItemSelector))]
		[AppendSelection(typeof(RandomWithReplacementItemSelector))]
		[AppendSelection(typeof(RandomWithoutReplacementItemSelector))]
		public IItemSelector ItemSelector { get; set; }
		
		/// <summary>
		/// The class-level declaration bounds this value to 0.0–1.0 with a default of 1.0. The
		/// disabled opacity below defaults to 0.25.
		/// </summary>
		[DisplayInputField("EnabledResponseButtonOpacity")]
		public double EnabledResponseButtonOpacity { get; set; }
		
		[DisplayInputField("DisabledResponseButtonOpacity")]
		public double DisabledResponseButtonOpacity { get; set; }
		
		[DisplayInputField("UsingKeyboardInputs")]
		public bool UsingKeyboardInputs { get; set; }
		
		/// <summary>
		/// Unlike the other fields, KeyboardInputs is declared with no default value.
		/// </summary>
		[DisplayInputField("KeyboardInputs")]
		public string KeyboardInputs { get; set; }
		
		[DisplayInputField("UsingKeyboardTextLabels")]
		public bool UsingKeyboardTextLabels { get; set; }
		
		/// <summary>
		/// The Standard levels default to a start of 2 and a maximum of 15, both bounded 2–15.
		/// Trials per level and minimum correct are only bounded below, at 1. Always Advance To
		/// Level defaults to 4 with a floor of 2 and no ceiling.
		/// </summary>
		[IntFieldDisplay("StartingDifficulty", "Starting Level", 2, 2, 15)]
		[IntFieldDisplay("MaximumDifficulty", "Maximum Level", 15, 2, 15)]
		[IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1)]
		[IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct to Advance", 1, 1)]
		[IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Level", 4, 2)]
		[BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
		public class NewMuriStarterStandardAlgorithm : StandardDifficultyProgressionAlgorithm {}
		
		/// <summary>
		/// The lives variant defaults to 2 lives and levels 2–10 inside the allowed 2–15 range. Two
		/// consecutive incorrect answers are the default step-down count.
		/// </summary>
		[IntFieldDisplay("NumLives", "Num Lives", 2, 1)]
		[IntFieldDisplay("MinimumDifficulty", "Minimum Level", 2, 2, 15)]
		[IntFieldDisplay("MaximumDifficulty", "Maximum Level", 10, 2, 15)]
		[IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1)]
		[IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Step Down", 2, 1)]
		[IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Level", 2, 1)]
		public class NewMuriStarterLivesDifficultyAlgorithm : LivesDifficultyAlgorithm {}
		
		/// <summary>
		/// Here the starting and minimum levels are bounded 1–10 while the maximum may reach 15.
		/// The starting level therefore can never be set above 10, even when the maximum is higher.
		/// </summary>
		[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, 10)]
		[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, 10)]
		[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, 2, 15)]
		[IntFieldDisplay("NumHitsToProgress", "NumHitsToProgress" , 2, 2, 10)]
		[IntFieldDisplay("NumErrorsToRegress", "NumErrorsToRegress" , 2, 2, 10)]
		[IntFieldDisplay("ProgressionStepSize", "ProgressionStepSize", 1, 1, 10)]
		[IntFieldDisplay("RegressionStepSize", "RegressionStepSize", 1, 1, 10)]
		public class NewMuriStarterSimpleStaircaseAlgorithmClass : SimpleStaircaseDifficultyAlgorithm {} 
		
		/// <summary>
		/// Trials is one comma-separated string. The default lists nine levels, 2 through 10.
		/// </summary>
		[StringFieldDisplay("Trials", "Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
		public class NewMuriStarterFixedAlgorithm : FixedTrialsDifficultyAlgorithm{}
		
		/// <summary>
		/// The starting, minimum and maximum levels all default to 2, so the range holds a single
		/// level until the maximum is raised. The accuracy cutoffs default to 0.6 and 0.8.
		/// </summary>
		[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, 2, 15)]
		[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, 2, 15)]
		[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 2, 2, 15)]
		[DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0.0, 1.0)]
		[DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0.0, 1.0)]
		[DoubleFieldDisplay("StartingRatio", "StartingRatio", 0.75, 0.0, 1.0)]
		[DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0.0, 1.0)]
		[DoubleFieldDisplay("Beta", "Beta" , 0.95, 0.0, 1.0)]
		public class NewMuriStarterOnlineWeightedAlgorithm : OnlineWeightedAccuracyAlgorithm {}
		
		/// <summary>
		/// This adds InitialRatio and ProgressionRatio, both 0.75, to the cutoffs and fallback of
		/// the online-weighted variant. The levels again all default to 2.
		/// </summary>
		[IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, 2,15)]
		[IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, 2, 15)]
		[IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 2 , 2, 15)]
		[DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0.0, 1.0)]
		[DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0.0, 1.0)]
		[DoubleFieldDisplay("InitialRatio", "InitialRatio", 0.75, 0.0, 1.0)]
		[DoubleFieldDisplay("ProgressionRatio", "ProgressionRatio", 0.75, 0.0, 1.0)]
		[DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0.0, 1.0)]
		[DoubleFieldDisplay("Beta", "Beta" , 0.95, 0.0, 1.0)]
		public class NewMuriStarterRecencyWeightedAlgorithm : RecencyWeightedAccuracyAlgorithm {}
	
		
	}
}
